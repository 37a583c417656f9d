/*
 * An animated obstacle that plays a "right" or "left" animation when the player reaches one of its
 * side edges. resetView binds the first child's Animator once and starts it at speed 0. It then
 * loads the texture at animationPath + subType into the "animation/floor" sprite using _pivot.
 * Each Update runs the base Update and then checkEdg. checkEdg caches the player, checks vertical
 * overlap using the player's bottomY, asks the player's EggController about the right edge and
 * then the left edge, and plays the matching animation when one reports contact.
 */
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 蝴蝶
/// </summary>
public class ShuCapture : BaseCapture
{
    public ShuCapture()
        : base()
    {
    }
    /// <summary>
    /// Inset from each side edge before the positions are passed to checkedgRight and checkedgLeft.
    /// </summary>
    public float edgSize = 2;
    GameObject ctr;
    /// <summary>
    /// 0 when idle. Set to 1 on a contact, then advanced on each checkEdg call and reset to 0 once
    /// it passes 50.
    /// </summary>
    int crushIndex;

    protected override void resetView(string subType)
    {

        if (animation1 == null)
        {
            animation1 = transform.GetChild(0).GetComponent("Animator") as Animator;
            // Speed 0 holds the animation still until the first contact.
            currentAnimationSpeed1 = 0f;
            setAnimationSpeed();            
        }

        string url=animationPath + subType;
        Texture2D tm2 = IMGData.instance.getTexture(url);
        print(gameObject.name + "/" + url + "/img=" + tm2);
        SpriteRenderer sr = (transform.Find("animation").Find("floor").GetComponent("SpriteRenderer")) as SpriteRenderer;
        // Pixels per unit is 1, so the sprite's size in world units equals its texture size in
        // pixels.
        sr.sprite = Sprite.Create(tm2, new Rect(0, 0, tm2.width, tm2.height), _pivot, 1f);
    }

    protected override void initFreezeMov()
    {
        GameObject mov = FloorData.instance.getObjByname("freeze");
        freezeMov = Instantiate(mov) as GameObject;
        freezeMov.transform.parent = this.transform;
        freezeMov.transform.localPosition = new Vector3(19.67f, 1f, 0f);
        freezeMov.transform.localScale = new Vector3(1f, 1.42f, 0f);
        freezeMov.transform.localEulerAngles = new Vector3(0, 0, 270);
        freezeMov.SetActive(false);
    }
    public override void Update()
    {
        base.Update();
        checkEdg();
    }
    private void checkEdg()//检测边缘
    {
        if (!isOnCheck())
        {
            return;
        }
        if (crushIndex != 0)
        {
            ++crushIndex;
            if (crushIndex > 50) crushIndex = 0;
        }
        getEgg();
        if (ctr != null)
        {
            EggController ctrec = ctr.GetComponent("EggController") as EggController;
            // The player's vertical extent, y plus or minus bottomY, must fall between
            // transform.position.y - hh and transform.position.y.
            if (ctr.transform.position.y + ctrec.bottomY > transform.position.y - hh)
            {
                if (ctr.transform.position.y - ctrec.bottomY < transform.position.y)
                {
                    bool isIn = true;
                    int crushType = 0;
                    // The right edge is tested first, and the left only if the right fails, so
                    // right wins when both would report.
                    if (ctrec.checkedgRight(transform.position.x - ctrec.bottomY + edgSize, 30, isIn))
                    {
                        crushType = 1;
                    }
                    if (crushType == 0)
                    {
                        if (ctrec.checkedgLeft(transform.position.x + ww + ctrec.bottomY - edgSize, 30, isIn))
                        {
                            crushType = 2;
                        }
                    }
                    if (crushType != 0)
                    {
                        crushIndex = 1;
                        playAnimation(crushType);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 播放左右撞击动作
    /// </summary>
    private void playAnimation(int crushType)
    {
        // A frozen obstacle plays nothing, though crushIndex was already set to 1.
        if (isFreeze)
        {
            return;
        }
        string subType = crushType == 1 ? "right" : "left";
        animation1.Play(subType,-1,0);
        // Speed 1 lets the animation run, which was held at 0 since resetView.
        currentAnimationSpeed1 = 1f;
        setAnimationSpeed();
    }
    private void getEgg()
    {
        if (ctr == null)
        {
            ctr = GameObject.Find("player(Clone)");
        }
    }
    protected GameObject getPlayer()
    {
        return GameObject.Find("player(Clone)");
    }
    private bool isOnCheck()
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
}
