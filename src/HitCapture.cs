/*
 * Drives a ram that loops through three phases: rest, hit and back. After resting for restTime
 * seconds it moves right at hitSpeed to endXPosition, then moves left at backSpeed to
 * startXPosition and rests again. Update steps through the phases only while the game is in play.
 * onHit and onBack move the object unless time is stopped or it is frozen, and then call doCheck.
 * doCheck either carries a character attached through addCharactor at its recorded horizontal
 * offset, or runs checkCrush, which finds the player by name and shoves it sideways, presses it
 * under the ram or lets it stand on top. initParams must run first, because it sets the end
 * points, speeds and rest timer.
 */
using UnityEngine;

/// <summary>
/// 撞击装置
/// </summary>
public class HitCapture : BaseCapture
{
    /// <summary>
    /// The three values showType takes. The cycle always runs REST, then HIT, then BACK, then REST
    /// again.
    /// </summary>
    public const int WOOD_TYPE_REST = 0;
    public const int WOOD_TYPE_HIT = 1;
    public const int WOOD_TYPE_BACK = 2;

    /// <summary>
    /// Starts at WOOD_TYPE_REST, since an int field defaults to 0.
    /// </summary>
    protected int showType;
    protected float startXPosition;
    protected float endXPosition;

    protected float hitSpeed;
    protected float backSpeed;
    /// <summary>
    /// Seconds spent resting. initParams replaces it with idata.time.
    /// </summary>
    protected float restTime = 2;

    /// <summary>
    /// Time.time when the current rest began. Update compares it against restTime.
    /// </summary>
    protected float countTime;

    /// <summary>
    /// Set to 1 by addCharactor and to 0 by removeCharactor. doCheck uses it to choose between
    /// carrying a rider and testing for collisions.
    /// </summary>
    private int crushType;

    /// <summary>
    /// Vertical depth of the ram below its position.y. checkCrush and pushEggDown use it as the
    /// bottom edge and the midpoint.
    /// </summary>
    protected float woodHeight = 55;
    
    protected float thisx;
    /// <summary>
    /// Rider x minus ram x at attach time. doCheck adds it back each frame so the rider keeps its
    /// place on the moving ram.
    /// </summary>
    protected float riderOffsetX;
    public HitCapture()
        : base()
    {
    }

    public override void initParams(ItemData idata)
    {
        base.initParams(idata);
        restTime = idata.time;
        hitSpeed = idata.moveSpeed;
        backSpeed = idata.moveSpeed2;
        // A moveSpeed of 0 or 1 falls back to 600. For example, 600 at a deltaTime of 0.016 and a
        // gamespeed of 1 moves 9.6 units per frame.
        if (hitSpeed == 1 || hitSpeed == 0)
        {
            hitSpeed = 600;
        }
        // A moveSpeed2 of 0 falls back to 150.
        if (backSpeed == 0)
        {
            backSpeed = 150;
        }

        // The rest timer starts at init, so the first hit begins restTime seconds later.
        countTime = Time.time;
        //******************防止游戏一开始的时候就卡住  所以把撞击的开始点往左移一下
        startXPosition = minX-transform.GetChild(0).localScale.x;
        // Both ends shift by the same amount, so the travel length stays maxX - minX. For example,
        // minX 100, maxX 400 and a child x scale of 50 give a range of 50 to 350.
        endXPosition = maxX-transform.GetChild(0).localScale.x;

        // Places the ram at its start end at once.
        Vector3 v = transform.position;
        v.x = startXPosition;
        transform.position = v;
    }

    protected override void initmmxxyy(ItemData idata)
    {
        minX = idata.minX;
        maxX = idata.maxX;
        // Vertical bounds are taken relative to -idata.y. Horizontal bounds are copied unchanged.
        minY = -idata.y + idata.minY;
        maxY = -idata.y + idata.maxY;
    }
    protected override void initFreezeMov()
    {
        GameObject mov = FloorData.instance.getObjByname("freeze");
        freezeMov = Instantiate(mov) as GameObject;
        freezeMov.transform.parent = this.transform;
        freezeMov.transform.localPosition = new Vector3(-655.0014f, 4f, 0);
        freezeMov.transform.localScale = new Vector3(6.5f, 3.45f, 0);
        freezeMov.SetActive(false);
    }
    protected override void resetViewSize()
    {
        // Pivot at (1, 1). HitCaptureRight uses (0, 1) for its mirrored ram.
        _pivot = new Vector2(1f, 1f);
    }
    // Update is called once per frame
    public override void Update()
    {
        if (GameConfig.gameStatu != GameStatuEnum.GAME_PLAY) return;
        switch (showType)
        {
            case WOOD_TYPE_REST:
                // In rest the ram does not move, so checkCrush runs directly whatever crushType
                // is, and no rider is carried.
                checkCrush();
                if (Time.time - countTime > restTime)
                {
                    showType = WOOD_TYPE_HIT;
                }
                break; 
            case WOOD_TYPE_HIT:
                
                onHit();
                break;
            case WOOD_TYPE_BACK:
                onBack();
                break;
        }
    }
    protected virtual void onHit()
    {
        if (!GameConfig.isStopTime && !isFreeze)
        {
            Vector3 v = transform.position;
            // Advances until x reaches endXPosition. The overshoot is then snapped to endXPosition
            // in the same frame that the phase switches to BACK.
            if (transform.position.x < endXPosition)
            {
                v.x += hitSpeed * Time.deltaTime * GameConfig.gamespeed;
            }
            else
            {
                showType = WOOD_TYPE_BACK;
                v.x = endXPosition;
            }
            transform.position = v;
        }
        // Runs even while time is stopped or the ram is frozen, so contact with the player is
        // still resolved.
        doCheck();
    }
    protected virtual void onBack()
    {
        if (!GameConfig.isStopTime && !isFreeze)
        {
            Vector3 v = transform.position;
            if (transform.position.x > startXPosition)
            {
                v.x -= backSpeed * Time.deltaTime * GameConfig.gamespeed;
            }
            else
            {
                // Restarting countTime here makes the rest last restTime seconds from the moment
                // the ram arrives.
                countTime = Time.time;
                showType = WOOD_TYPE_REST;
                v.x = startXPosition;
            }
            transform.position = v;
        }
        doCheck();
    }
    public override void addCharactor(GameObject ctr, float ys)
    {
        // The offset is taken before base.addCharactor, from the positions at this moment.
        thisx = transform.position.x;
        riderOffsetX = ctr.transform.position.x - thisx;

        base.addCharactor(ctr, ys);
        crushType = 1;
    }
    public override void removeCharactor()
    {
        base.removeCharactor();
        crushType = 0;
    }

    /// <summary>
    /// Returns false when no "player(Clone)" object exists or its EggController is frozen. Both
    /// doCheck and checkCrush stop on false.
    /// </summary>
    protected bool isOnCheck()
    {
        GameObject _pl = getPlayer();
        if (_pl == null)
        {
            return false;
        }
        
        EggController pe = _pl.GetComponent("EggController") as EggController;
        if (pe._isFreeze)
        {
            return false;
        }

        return true; 
    }

    protected void doCheck()
    {
        if (!isOnCheck())
        {
            return;
        }

        // In carrying mode only the rider's x follows the ram. If _charactor has gone null,
        // crushType drops to 0 and collision tests resume on the next call.
        if (crushType == 1)
        {
            if (_charactor != null)
            {
                Vector3 v = _charactor.transform.position;
                v.x = transform.position.x + riderOffsetX;
                _charactor.transform.position = v;
                EggController pe = _charactor.GetComponent("EggController") as EggController;
                // Edge checking runs on the rider after it has been moved.
                pe.checkEdg();
				//只有当人物真正快从木棍上移开的时候才开始判断是否要撞击操作 否则的话会有问题
				checkToFall();
            }
            else
            {
                crushType = 0;
            }
        }
        else
        {
            checkCrush();
        }
    }

    protected virtual void checkToFall()
    {
        if (_charactor == null) return;

        // d is the ram's x plus the first child's x scale. A rider more than 20 units past d gets
        // the same onMove(0, PI/2, false) call that pushEggDown uses.
        float d = transform.position.x + transform.GetChild(0).localScale.x;
        if (_charactor.transform.position.x > d+20)
        {
            EggController pe = _charactor.GetComponent("EggController") as EggController;
            pe.onMove(0, Mathf.PI / 2, false);
        }
    }


    protected virtual void checkCrush()
    {
        if (!isOnCheck())
        {
            return;
        }

        GameObject pe = GameObject.Find("player(Clone)");
        if (pe)
        {
            // The player is treated as a box 20 high and 50 wide, centred on its position.
            float eggHeight = 20;
            float eggWidth = 50;

            Vector3 v = pe.transform.position;
            float wdx = transform.position.x;
            float woodTopY = transform.position.y;
            float woodBottomY = transform.position.y - woodHeight;
            float evy = v.y - eggHeight / 2;

            // Vertical overlap test. For example, a ram at y 100 spans 45 to 100. A player at y 40
            // has a box from 30 to 50, which overlaps.
            if (evy <= woodTopY && evy + eggHeight >= woodBottomY)
            {
                // A player at or beyond wdx + 25 is not touched.
                if (v.x < wdx+eggWidth/2)
                {
                    EggController pc = pe.GetComponent("EggController") as EggController;
                    if (v.x > wdx)
                    {
                        // A player between wdx and wdx + 25 is set to wdx + 25. It then gets a
                        // crush speed of hitSpeed + 300 during a hit (900 with the default) or 300
                        // otherwise.
                        v.x = wdx + eggWidth / 2;
                        pe.transform.position = v;

                        pc.hitEgg(Mathf.PI/180*1);

                        if (showType == WOOD_TYPE_HIT)
                        {
                            pc.onCrush(hitSpeed + 300);
                        }
                        else
                        {
                            pc.onCrush(300);
                        }
                    }
                    else
                    {
                        // A player at or left of wdx is compared with the ram's vertical midpoint,
                        // woodBottomY + 27.5, after subtracting moveYY. Below it, the player is
                        // pushed under; otherwise it stands on the ram.
                        if (v.y - pc.moveYY < woodBottomY + woodHeight / 2)
                        {
                            pushEggDown();
                        }
                        else
                        {
                            standOnWood();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 下压
    /// </summary>
    protected void pushEggDown()
    {
        GameObject pe = GameObject.Find("player(Clone)");
        if (pe)
        {
            EggController pc = pe.GetComponent("EggController") as EggController;
            float woodBottomY = transform.position.y - woodHeight;
            Vector3 v = pe.transform.position;
            // Puts the player's centre half a ram depth below the ram's bottom, then calls onMove
            // with zero speed at angle PI/2.
            v.y = woodBottomY - woodHeight / 2;
            pe.transform.position = v;
            pc.onMove(0, Mathf.PI / 2, false);
        }
    }
    /// <summary>
    /// 站在木头上
    /// </summary>
    protected void standOnWood()
    {
        GameObject pe = GameObject.Find("player(Clone)");
        if (pe)
        {
            EggController pc = pe.GetComponent("EggController") as EggController;
            pc.standOnCapture(this.transform, 0f);
        }
    }
    protected GameObject getPlayer()
    {
        // Looked up by name on every call, so each check does a scene search.
        return GameObject.Find("player(Clone)");
    }

    protected override void updateView()
    {
    }
}
