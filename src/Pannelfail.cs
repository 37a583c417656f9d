/*
 * Fail panel that sets itself up in Awake only when the game status is GAME_FAIL, and deactivates
 * otherwise. Awake wires the level-select and replay buttons, places the panel above the screen,
 * shows a backdrop and calls showPannel. showPannel mutes background music, dresses the sprites
 * from the scene's loss and btns textures and records a loss. It then lets the base class show the
 * panel.
 */
using UnityEngine;

public class Pannelfail : BasePannel
{
    private TextLable lbl;
    public Pannelfail() : base()
    {
    }

    public override void Awake()
    {
        if (GameConfig.gameStatu != GameStatuEnum.GAME_FAIL)
        {
            base.gameObject.SetActive(false);
            return;
        }

        BufferManager.manager.clearBuffer();
        this.initMtweens();
        this.addMainBtns();
        base.transform.position = new Vector3(GameConfig.screenWidth / 2f, Camera.main.transform.position.y + GameConfig.screenHeight, -5f);
        MainPopUpSys.instance.showBack(200);
        this.showPannel();
    }

    protected override void completeFunc()
    {
        // Override of the base completion step; it only plays sound 33.
        SoundEffctManager.instance.playEffectSound(33);
    }

    private void Start()
    {
        this.lbl = ((TextLable)TransformUtil.getChildByName(base.transform, "Label").GetComponent("TextLable"));
        this.lbl.initParam("scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/pauseWord", 30f, 45f, 30f, 1f, 301);
        this.lbl.text = ScenceData.instance.currentLevelIndex.ToString();
    }

    protected override void initMtweens()
    {
        base.initMtweens();
    }

    private void addMainBtns()
    {
        // Registers the two buttons only once. btnArr here holds GameObjects, while the pause and
        // win panels add Transforms.
        if (this.btnArr.Count <= 0)
        {
            this.addbtn("levelSelectBtn", "onReturn");
            this.addbtn("replayBtn", "onReplay");
        }
    }

    protected void addbtn(string btnName, string funcName)
    {
        GameObject btn = TransformUtil.getChildByName(base.transform, btnName).gameObject;
        ButtonBase btnsBase = ((ButtonBase)btn.GetComponent("ButtonBase"));
        btnsBase.eventReceiver = base.gameObject;
        btnsBase.callWhenFinished = funcName;
        this.btnArr.Add(btn);
    }

    private GameObject getMainPre(string link)
    {
        return ((GameObject)Resources.Load("pre/" + link));
    }

    private void Update()
    {
    }

    private void onReturn()
    {
        // Guarded by _isActive, which is cleared after popping, so a second press does not open
        // the level window twice.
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

    public override void showPannel()
    {
        SoundManager.instance.hideBackSound();
        this.initView();
        base.showPannel();
    }

    protected void initView()
    {
        Texture2D texture = IMGData.instance.getTexture("scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/loss");
        // The background uses the whole loss texture. The replay and level buttons use the same
        // atlas regions as the win panel's replay and the pause panel's list button.
        this.initRenderer("textuew", texture, new Rect(0f, 0f, (float)texture.width, (float)texture.height), new Vector2(0.5f, 0.5f));
        Texture2D btns = IMGData.instance.getTexture("scences/scence" + (ScenceData.instance.currentScenceIndex + 1) + "/btns");
        this.initRenderer("replay", btns, new Rect(265f, 163f, 99f, 99f), new Vector2(0.5f, 0.5f));
        this.initRenderer("level", btns, new Rect(21f, 163f, 99f, 99f), new Vector2(0.5f, 0.5f));
        // Since initView runs inside showPannel, each showPannel call counts one more loss.
        PlayerPerfsData.addLossCount();
    }
}
