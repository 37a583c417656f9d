/*
 * Scrollable level map holding buttons btn0 to btn40. Touch drags move the container vertically,
 * and a fast release adds inertia. The position is clamped to the map's span and saved in
 * GameConfig.worldUIShow, so the map reopens where it was left. After every move only buttons
 * within the screen band stay active. A click records the chosen level and scene in ScenceData and
 * hands off to the parent's WindowLevel.
 */
using System.Collections;
using UnityEngine;

public class WorldContainer : MonoBehaviour
{
    protected ArrayList btnArr = new ArrayList();
    protected float downHeight;
    protected int pageIndex;
    protected bool _isActive = true;
    private bool isShow = true;
    public Vector2 scrollPosition = Vector2.zero;
    private float pressY;
    private float bottomHeight;
    /// <summary>
    /// Height of one world section; the clamp allows four sections.
    /// </summary>
    private float wdheight = 1204f;
    public float inertiaDuration = 0.5f;
    public float timeTouchPhaseEnded;
    public Vector2 lastDeltaPos;
    public float scrollVelocity;

    public WorldContainer() : base()
    {
    }

    private void Start()
    {
        this.initWorlds();
        this.pageIndex = ScenceData.instance.currentScenceIndex;
        this.resetSence();
    }

    private void Update()
    {
        // Scrolling is frozen after stopActoin, while GameConfig.isProgress is set, or whenever
        // ButtonActiveType is not 0.
        if (this.isShow && !GameConfig.isProgress && GameConfig.ButtonActiveType == 0)
        {
            this.moveFunc();
        }
    }

    public void stopActoin()
    {
        this.isShow = false;
        this.hideBtns();
    }

    public void startAction()
    {
        this.isShow = true;
        this.showBtns();
    }

    private void moveFunc()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                this.lastDeltaPos = Input.GetTouch(0).deltaPosition;
                this.scrollPosition.y += Input.GetTouch(0).deltaPosition.y * 1f;
                this.checkScrollYEnd();
                this.updatePosition();
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Only a last drag step over 20 units starts inertia. Example: a 40 unit step in a
                // 0.02 second frame gives 40 * 0.5 / 0.02 = 1000 units per second, truncated to an
                // int.
                if (Mathf.Abs(this.lastDeltaPos.y) > 20f)
                {
                    this.scrollVelocity = ((int)(this.lastDeltaPos.y * 0.5 / Input.GetTouch(0).deltaTime));
                }

                this.lastDeltaPos.y = 0f;
                this.timeTouchPhaseEnded = Time.time;
                this.checkScrollYEnd();
                this.updatePosition();
            }
        }
        else
        {
            if (this.scrollVelocity != 0f)
            {
                // This value is a fraction of inertiaDuration; the inertia ends when it reaches 1.
                float timeSinceTouchPhaseEnd = (Time.time - this.timeTouchPhaseEnded) / this.inertiaDuration;
                // Velocity falls linearly to zero: 0.25 seconds into the default 0.5 second
                // duration, 1000 becomes 500.
                float frameVelocity = Mathf.Lerp(this.scrollVelocity, 0f, timeSinceTouchPhaseEnd);
                this.scrollPosition.y += frameVelocity * Time.deltaTime;
                bool isEnded = this.checkScrollYEnd();
                this.updatePosition();
                // Inertia also ends as soon as the clamp hits an edge.
                if (timeSinceTouchPhaseEnd >= 1f || isEnded)
                {
                    this.scrollVelocity = 0f;
                }
            }
        }
    }

    private void updatePosition()
    {
        // Saves the position globally so resetSence can restore it. The broadcast reaches this
        // object and its children, including this class's own showBtns.
        base.transform.position = new Vector3(0f, this.scrollPosition.y, 0f);
        GameConfig.worldUIShow = base.transform.position.y;
        this.BroadcastMessage("showBtns");
    }

    private bool checkScrollYEnd()
    {
        if (this.scrollPosition.y > 0f)
        {
            this.scrollPosition.y = 0f;
            return true;
        }

        // The lowest allowed y is screenHeight minus four section heights minus bottomHeight. With
        // screenHeight 960 and bottomHeight 0 that is 960 - 4816 = -3856. Returns true whenever a
        // clamp happened.
        if (this.scrollPosition.y < -this.wdheight * 4f + GameConfig.screenHeight - this.bottomHeight)
        {
            this.scrollPosition.y = -this.wdheight * 4f + GameConfig.screenHeight - this.bottomHeight;
            return true;
        }

        return false;
    }

    private void stopMove()
    {
        this.BroadcastMessage("showBtns");
    }

    protected void resetSence()
    {
        this.scrollPosition.y = GameConfig.worldUIShow;
        this.checkScrollYEnd();
        this.updatePosition();
    }

    protected void initWorlds()
    {
        for (int i = 0; i <= 40; i++)
        {
            this.addBtn(i);
        }

        this.showBtns();
    }

    protected void addBtn(int idx)
    {
        string btnName = "btn" + idx;
        GameObject btn = TransformUtil.getChildByName(base.transform, btnName).gameObject;
        // Each button becomes a direct child of the container. Its info is its own name, so
        // onClick can parse the level from it.
        btn.transform.parent = base.transform;
        ButtonLevel btnsBase = ((ButtonLevel)btn.GetComponent("ButtonLevel"));
        btnsBase.initButton();
        btnsBase.eventReceiver = base.gameObject;
        btnsBase.callWhenFinished = "onClick";
        btnsBase.info = btnName;
        this.btnArr.Add(btn);
    }

    public void onClick(string msg)
    {
        if (!this._isActive)
        {
            return;
        }

        // Blocks further clicks until showBtns runs again.
        this._isActive = false;
        base.gameObject.SendMessage("stopMove");
        // Drops the three-letter btn prefix: btn12 gives level 12, and scene (12 - 1) / 10 = 1 by
        // integer division.
        int lv = int.Parse(msg.Substring(3, msg.Length - 3));
        ScenceData.instance.currentLevelIndex = lv;
        ScenceData.instance.currentScenceIndex = Mathf.FloorToInt((float)((lv - 1) / 10));
        // btn0 is shown only in debug mode, and there level 0 uses scene 3.
        if (ScenceData.instance.currentLevelIndex == 0 && GameConfig.debugType > 0)
        {
            ScenceData.instance.currentScenceIndex = 3;
        }

        ((WindowLevel)base.transform.parent.GetComponent("WindowLevel")).onshowShop();
    }

    public void showBtns()
    {
        this._isActive = true;
        foreach (GameObject btn in this.btnArr)
        {
            float py = btn.transform.position.y;
            // btn0 stays hidden outside debug mode. Other buttons are active only when their world
            // y lies strictly between 0 and screenHeight.
            if (btn.name != "btn0" || GameConfig.debugType > 0)
            {
                if (py > 0f && py < GameConfig.screenHeight)
                {
                    btn.SetActive(true);
                    continue;
                }
            }

            btn.SetActive(false);
        }
    }

    public void hideBtns()
    {
        this._isActive = false;
        foreach (GameObject btn in this.btnArr)
        {
            btn.SetActive(false);
        }
    }
}
