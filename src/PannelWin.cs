/*
 * Win panel that does all its setup in Awake when the game status is GAME_WIN. It saves the star
 * result, unlocks the next level, dresses and shows itself, then plays a chain of animations.
 * completeFunc starts the top animation and stars, and movEnd advances the chain by the name of
 * the animation that finished. The buttons appear and _isActive turns on only when the chain
 * stops. The heart count sets both the saved stars and how far the chain goes.
 */
using System;
using UnityEngine;

public class PannelWin : BasePannel
{
    private TextLable lbl;
    private Animator topMovie;
    private Animator ZB;
    private Animator YB;
    private Animator ZJ;
    private Animator star1;
    private Animator star2;
    private Animator star3;
    private Animator star4;

    public PannelWin() : base()
    {
    }

    public override void Awake()
    {
        // Kept false so both button handlers do nothing until showBtn runs.
        this._isActive = false;
        if (GameConfig.gameStatu != GameStatuEnum.GAME_WIN)
        {
            base.gameObject.SetActive(false);
            return;
        }

        BufferManager.manager.clearBuffer();
        this.initMtweens();
        this.addMainBtns();
        this.addUIS();
        // The remaining heart count is the star score; a negative count is saved as zero.
        int heartNum = CharactorDATA.heartNum;
        if (heartNum < 0)
        {
            heartNum = 0;
        }

        // Successful updates are recorded as global flags: this level in showUpdateStars and the
        // next level in showUnlock.
        if (PlayerPerfsData.setLevelStar(ScenceData.instance.currentLevelIndex, heartNum))
        {
            GameConfig.showUpdateStars = ScenceData.instance.currentLevelIndex;
        }

        if (PlayerPerfsData.unlockLevel(ScenceData.instance.currentLevelIndex + 1))
        {
            GameConfig.showUnlock = ScenceData.instance.currentLevelIndex + 1;
        }

        base.transform.position = new Vector3(GameConfig.screenWidth / 2f, Camera.main.transform.position.y + GameConfig.screenHeight, -5f);
        MainPopUpSys.instance.showBack(200);
        SoundManager.instance.hideBackSound();
        this.showPannel();
    }

    private void Start()
    {
        this.lbl = ((TextLable)TransformUtil.getChildByName(base.transform, "Label").GetComponent("TextLable"));
        this.lbl.initParam("scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/pauseWord", 30f, 45f, 30f, 1f, 301);
        this.lbl.text = ScenceData.instance.currentLevelIndex.ToString();
    }

    private void Update()
    {
    }

    protected override void initMtweens()
    {
        base.initMtweens();
    }

    public override void showPannel()
    {
        this.initView();
        base.showPannel();
    }

    private void addMainBtns()
    {
        if (this.btnArr.Count <= 0)
        {
            this.winBtn("containueBtn", "onReturn");
            this.winBtn("replayBtn", "onReplay");
        }
    }

    protected void winBtn(string nm, string funcName)
    {
        Transform btn = TransformUtil.getChildByName(base.transform, nm);
        ButtonBase btnsBase = ((ButtonBase)btn.GetComponent("ButtonBase"));
        btnsBase.eventReceiver = base.gameObject;
        btnsBase.callWhenFinished = funcName;
        this.btnArr.Add(btn);
        // Buttons start hidden and are revealed together by showBtn.
        btn.gameObject.SetActive(false);
    }

    public void addUIS()
    {
        // Each child is looked up by its exact name. All eight animations start inactive and are
        // switched on by completeFunc and movEnd.
        this.topMovie = ((Animator)base.transform.Find("topMovie").GetComponent("Animator"));
        this.ZB = ((Animator)base.transform.Find("ZB").GetComponent("Animator"));
        this.YB = ((Animator)base.transform.Find("YB").GetComponent("Animator"));
        this.ZJ = ((Animator)base.transform.Find("ZJ").GetComponent("Animator"));
        this.star1 = ((Animator)base.transform.Find("star1").GetComponent("Animator"));
        this.star2 = ((Animator)base.transform.Find("star2").GetComponent("Animator"));
        this.star3 = ((Animator)base.transform.Find("star3").GetComponent("Animator"));
        this.star4 = ((Animator)base.transform.Find("star4").GetComponent("Animator"));
        this.topMovie.gameObject.SetActive(false);
        this.ZB.gameObject.SetActive(false);
        this.YB.gameObject.SetActive(false);
        this.ZJ.gameObject.SetActive(false);
        this.star1.gameObject.SetActive(false);
        this.star2.gameObject.SetActive(false);
        this.star3.gameObject.SetActive(false);
        this.star4.gameObject.SetActive(false);
    }

    private GameObject getMainPre(string link)
    {
        // Resources.Load returns null when nothing exists at that path, so the result can be null.
        return ((GameObject)Resources.Load("pre/" + link));
    }

    private void onReturn()
    {
        if (this._isActive)
        {
            iTween.Stop();
            GameConfig.showType = 1;
            // Example: below LEVEL_COUNT with debugType 0, the level index advances and the level
            // window opens. At the last level, or in any debug mode, the pianwei window opens
            // instead.
            if (ScenceData.instance.currentLevelIndex < PlayerPerfsData.LEVEL_COUNT && GameConfig.debugType == 0)
            {
                ScenceData.instance.currentLevelIndex++;
                WindowManager.WinManager.startPopPannel(WindowManager.winEnum.level);
            }
            else
            {
                WindowManager.WinManager.startPopPannel(WindowManager.winEnum.pianwei);
            }

            this._isActive = false;
        }
    }

    private void onReplay()
    {
        if (this._isActive)
        {
            iTween.Stop();
            this._isActive = false;
            WindowManager.WinManager.startPopPannel(WindowManager.winEnum.game);
        }
    }

    private void onPlayNext()
    {
        // Requires the next index to stay below LEVEL_COUNT, which is stricter than onReturn's
        // check on the current index.
        if (this._isActive && ScenceData.instance.currentLevelIndex + 1 < PlayerPerfsData.LEVEL_COUNT)
        {
            this._isActive = false;
            ScenceData.instance.currentLevelIndex = ScenceData.instance.currentLevelIndex + 1;
            ScenceData.instance.currentScenceIndex = this.getScenceIndexByLevel(ScenceData.instance.currentLevelIndex);
            WindowManager.WinManager.startPopPannel(WindowManager.winEnum.game);
        }
    }

    private int getScenceIndexByLevel(int lv)
    {
        // The division is integer before the cast, so FloorToInt gets a whole number. Level 10
        // gives 9/10 = 0 and level 11 gives 1. Level 0 gives -1/10 = 0, because C# truncates
        // toward zero.
        return Mathf.FloorToInt((float)((lv - 1) / 10));
    }

    protected override void completeFunc()
    {
        // As the override of the base completion step, it opens the chain by showing the top
        // animation and all four star animations.
        SoundEffctManager.instance.playEffectSound(17);
        this.topMovie.gameObject.SetActive(true);
        this.star1.gameObject.SetActive(true);
        this.star2.gameObject.SetActive(true);
        this.star3.gameObject.SetActive(true);
        this.star4.gameObject.SetActive(true);
    }

    public void movEnd(string nm)
    {
        // The chain runs topMovie, ZB, ZJ, YB. With fewer than 2 hearts it stops after ZB, with 2
        // after ZJ, and with 3 or more YB plays too. Each step after topMovie shakes the panel.
        switch (nm)
        {
            case "topMovie":
                SoundEffctManager.instance.playEffectSound(32);
                this.ZB.gameObject.SetActive(true);
                break;
            case "ZB":
                this.shakeWin();
                // Reads CharactorDATA.heartNum again, not the clamped local from Awake.
                if (CharactorDATA.heartNum >= 2)
                {
                    SoundEffctManager.instance.playEffectSound(43);
                    this.ZJ.gameObject.SetActive(true);
                }
                else
                {
                    this.showBtn();
                }

                break;
            case "ZJ":
                this.shakeWin();
                if (CharactorDATA.heartNum >= 3)
                {
                    SoundEffctManager.instance.playEffectSound(44);
                    this.YB.gameObject.SetActive(true);
                }
                else
                {
                    this.showBtn();
                }

                break;
            case "YB":
                this.shakeWin();
                this.showBtn();
                break;
        }
    }

    private void showBtn()
    {
        // Input turns on only now, so presses made while the animations run are ignored.
        this._isActive = true;
        foreach (Transform btn in this.btnArr)
        {
            btn.gameObject.SetActive(true);
        }
    }

    private void onShowPianwei()
    {
        WindowManager.WinManager.startPopPannel(WindowManager.winEnum.pianwei);
    }

    private void shakeWin()
    {
        // Stopping all tweens first lets the new shake start from rest; it offsets up to 30 units
        // on x and y for 0.1 seconds.
        iTween.Stop();
        iTween.ShakePosition(base.gameObject, new Vector3(30f, 30f, 0f), 0.1f);
    }

    protected void initView()
    {
        Texture2D texture = IMGData.instance.getTexture("scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/win");
        // The win background uses the whole texture; the two buttons use 99 by 99 pixel regions of
        // the scene's btns atlas.
        this.initRenderer("winD", texture, new Rect(0f, 0f, (float)texture.width, (float)texture.height), new Vector2(0.5f, 0.5f));
        Texture2D btns = IMGData.instance.getTexture("scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/btns");
        this.initRenderer("replay", btns, new Rect(265f, 163f, 99f, 99f), new Vector2(0.5f, 0.5f));
        this.initRenderer("containue", btns, new Rect(301f, 29f, 99f, 99f), new Vector2(0.5f, 0.5f));
    }
}
