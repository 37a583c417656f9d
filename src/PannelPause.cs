/*
 * Pause panel that lives only while the game status is GAME_PAUSE and hides itself as soon as that
 * status changes. Start wires the child buttons to methods on this object and sets the level
 * label. showPannel dresses the sprites from the current scene's atlas and slides the panel down
 * from above the screen. Each handler either pops another window, toggles the global sound flag,
 * or resumes by hiding the panel.
 */
using System;
using UnityEngine;

public class PannelPause : BasePannel
{
    private TextLable lbl;
    public PannelPause() : base()
    {
    }

    public override void Awake()
    {
        if (GameConfig.gameStatu != GameStatuEnum.GAME_PAUSE)
        {
            base.gameObject.SetActive(false);
            return;
        }
    }

    private void Start()
    {
        this.addMainBtns();
        this.lbl = ((TextLable)TransformUtil.getChildByName(base.transform, "Label").GetComponent("TextLable"));
        // Resource paths use the scene index plus one, so scene 0 loads scences/scence1.
        this.lbl.initParam("scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/pauseWord", 30f, 45f, 30f, 1f, 301);
        this.lbl.text = ScenceData.instance.currentLevelIndex.ToString();
        this.showSoundBtn();
    }

    public override void showPannel()
    {
        SoundEffctManager.instance.playEffectSound(15);
        MainPopUpSys.instance.showBack(200);
        WindowCount.instance.hideCount();
        this.initView();
        this.initMtweens();
        // Places the panel one screen height above the camera, so the tween slides it down into
        // view.
        base.transform.position = new Vector3(GameConfig.screenWidth / 2f, Camera.main.transform.position.y + GameConfig.screenHeight, -5f);
        // Stops every running iTween before the slide starts, so an earlier tween cannot fight it.
        iTween.Stop();
        this.isShow = true;
        // Lands at x 300, 50 units above the camera, after 0.4 seconds, then calls completeFunc on
        // this object.
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
        {
            "position",
            new Vector3(300f, Camera.main.transform.position.y + 50f, 0f),
            "time",
            0.4f,
            "oncomplete",
            "completeFunc"
        }));
    }

    protected override void initMtweens()
    {
        base.initMtweens();
    }

    protected void initView()
    {
        this.initRenderer("textuew", "scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/pauseBK");
        Texture2D texture = IMGData.instance.getTexture("scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/btns");
        // Each Rect is a pixel region of the shared btns texture, with the pivot at its centre.
        this.initRenderer("restartBtnrestartBtn", texture, new Rect(265f, 163f, 99f, 99f), new Vector2(0.5f, 0.5f));
        this.initRenderer("playBtnplayBtn", texture, new Rect(21f, 9f, 132f, 122f), new Vector2(0.5f, 0.5f));
        this.initRenderer("lit", texture, new Rect(403f, 175f, 80f, 80f), new Vector2(0.5f, 0.5f));
        this.initRenderer("soundBtnsoundBtn", texture, new Rect(143f, 163f, 99f, 99f), new Vector2(0.5f, 0.5f));
        this.initRenderer("soundBtn2soundBtn2", texture, new Rect(183f, 29f, 99f, 99f), new Vector2(0.5f, 0.5f));
        this.initRenderer("lisBtnlisBtn", texture, new Rect(21f, 163f, 99f, 99f), new Vector2(0.5f, 0.5f));
    }

    private void addMainBtns()
    {
        // Wires the buttons only once, so btnArr never holds duplicates. Both sound buttons call
        // soundBtn, and both book buttons call onShowBook.
        if (this.btnArr.Count <= 0)
        {
            this.pauseBtn("lisBtn", "onReturn");
            this.pauseBtn("soundBtn", "soundBtn");
            this.pauseBtn("soundBtn2", "soundBtn");
            this.pauseBtn("playBtn", "playBtn");
            this.pauseBtn("restartBtn", "onReplay");
            this.pauseBtn("bookBtn", "onShowBook");
            this.pauseBtn("litBtn", "onShowBook");
        }
    }

    private void showSoundBtn()
    {
        // Exactly one of the two sound buttons is visible, matching the global sound flag.
        TransformUtil.getChildByName(base.transform, "soundBtn").gameObject.SetActive(GameConfig.activeSound);
        TransformUtil.getChildByName(base.transform, "soundBtn2").gameObject.SetActive( !GameConfig.activeSound);
    }

    protected void pauseBtn(string nm, string funcName)
    {
        Transform btn = TransformUtil.getChildByName(base.transform, nm);
        ButtonBase btnsBase = ((ButtonBase)btn.GetComponent("ButtonBase"));
        // Handlers are named by string, so each name passed to pauseBtn must match a method on
        // this class exactly.
        btnsBase.eventReceiver = base.gameObject;
        btnsBase.callWhenFinished = funcName;
        this.btnArr.Add(btn);
    }

    private void Update()
    {
        if (GameConfig.gameStatu != GameStatuEnum.GAME_PAUSE)
        {
            base.gameObject.SetActive(false);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            this.onReturn();
        }
    }

    private void onReturn()
    {
        // _isActive is cleared after the pop, so a repeated press or Escape does not open the
        // level window twice.
        if (this._isActive)
        {
            GameConfig.showType = 1;
            WindowManager.WinManager.startPopPannel(WindowManager.winEnum.level);
            this._isActive = false;
        }
    }

    private void onReplay()
    {
        if (this._isActive)
        {
            this._isActive = false;
            WindowManager.WinManager.startPopPannel(WindowManager.winEnum.game);
        }
    }

    private void soundBtn()
    {
        if (this._isActive)
        {
            GameConfig.activeSound = !GameConfig.activeSound;
            // Tells everything under the object named main to run showSound before the panel's own
            // toggles are refreshed.
            GameObject.Find("main").BroadcastMessage("showSound");
            this.showSoundBtn();
        }
    }

    public void playBtn()
    {
        print("on play...");
        // Unlike the other handlers, this one has no _isActive check; it shows the countdown and
        // clears the pause flag before hiding the panel.
        WindowCount.instance.showCount(false);
        GameConfig.isShowPause = false;
        base.gameObject.SetActive(false);
    }

    public void onShowBook()
    {
        GameConfig.isShowPause = false;
        base.gameObject.SetActive(false);
        WindowGuide.instance.pauseShow();
    }
}
