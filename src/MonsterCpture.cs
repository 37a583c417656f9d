/*
 * A monster that acts as a solid box around its first child. initParams is empty. Start creates
 * the freeze effect and binds the "monster" Animator. While the player exists, each Update builds
 * a 100 by 150 rect once, asks CrushUtil.onCrush where the player is relative to it, then clamps
 * the player to that rect edge and turns any speed aimed into the box into 5 the other way. On
 * freeze, the effect is turned to match the monster's facing and the attack animation is held at
 * its midpoint.
 */
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 怪物
/// </summary>
public class MonsterCpture : BaseCapture
{
    /// <summary>
    /// A width of 0 means the rect is not built yet. It is built on the first Update that finds the
    /// player and never rebuilt after that.
    /// </summary>
    Rect rct = new Rect(0, 0, 0, 0);
    public MonsterCpture()
        : base()
    {
       
    }

    public override void initParams(ItemData idata)
    {

    }
    // Use this for initialization
    void Start()
    {
        initFreezeMov();
        resetView(string.Empty);
    }

    public override void Update()
    {
        GameObject pe = getPlayer();
        if (pe != null)
        {
            float qqw = 100f;
            float qqh = 150;
            if (rct.width == 0)
            {
                // For example, a child at (300, 200) gives x 250 to 350 and y 125 to 275.
                rct = new Rect(transform.GetChild(0).position.x - qqw / 2, transform.GetChild(0).position.y - qqh / 2, qqw, qqh);
            }
            checkPlayerPosition(pe);
        }
    }
    protected override void resetView(string subType)
    {
        animation1 = transform.Find("monster").GetComponent("Animator") as Animator;

        
    }
    #region 速度
    public override void setAnimationSpeed()
    {
        base.setAnimationSpeed();
    }
    #endregion
    protected GameObject getPlayer()
    {
        return GameObject.Find("player(Clone)");
    }
    /// <summary>
    /// 朝向
    /// </summary>
    /// <param name="gm"></param>
    private void checkPlayerPosition(GameObject gm)
    {
        Vector2 chkD = CrushUtil.onCrush(new Vector2(gm.transform.position.x, gm.transform.position.y), rct);
        // Acts only when both components are non-zero, so both axes are corrected together.
        if (chkD.x != 0 && chkD.y != 0)
        {
            EggController pc = gm.GetComponent("EggController") as EggController;
            Vector3 v = gm.transform.position;
            // -1 on x snaps the player to rct.x and turns a positive horizontalSpeed into -5. A
            // value of 1 snaps to the far x edge and turns a negative speed into 5.
            if (chkD.x == -1)
            {
                v.x = rct.x;
                if (pc.horizontalSpeed > 0)
                {
                    pc.horizontalSpeed = -5;
                }
            }
            if (chkD.x == 1)
            {
                if (pc.horizontalSpeed < 0)
                {
                    pc.horizontalSpeed = 5;
                }
                v.x = rct.x + rct.width;
            }
            // The y axis works the same way with upSpeed, rct.y and rct.y + rct.height.
            if (chkD.y == -1)
            {
                if (pc.upSpeed > 0)
                {
                    pc.upSpeed = -5;
                }
                v.y = rct.y;
            }
            if (chkD.y == 1)
            {
                if (pc.upSpeed < 0)
                {
                    pc.upSpeed = 5;
                }
                v.y = rct.y + rct.height;
            }

            gm.transform.position = v;
        }
    }

    protected override void initFreezeMov()
    {
        GameObject mov = FloorData.instance.getObjByname("freezem");
        freezeMov = Instantiate(mov) as GameObject;
        freezeMov.transform.parent = this.transform;
        resizeFreezeMov();
        freezeMov.SetActive(false);
    }

    protected override void resizeFreezeMov()
    {
        freezeMov.transform.localPosition = new Vector3(-0.76f, 14.92188f, 0);
        freezeMov.transform.localScale = new Vector3(-0.3337317f, 0.3337315f, 0);
    }

    protected override void updateView()
    {
    }

    protected override void onfreeze()
    {
        base.onfreeze(); 
        // Copies the sign of the animator's x scale, so the effect's 0.4 x scale faces the same
        // way. This replaces the scale set by resizeFreezeMov.
        float ss = animation1.transform.localScale.x > 0 ? 1 : -1;
        freezeMov.transform.localScale = new Vector3(0.4f * ss,  0.3337315f, 0);
        // Starts the attack state at normalized time 0.5.
        animation1.Play("attack", -1, 0.5f); 
    }

    public override void unfreeze(float radiu)
    {
        base.unfreeze(radiu);
    }
}
