/*
 * A surface that drags a standing character sideways and lets it go once it leaves the span.
 * idata.time picks the direction before the base setup runs. resetView loads the controller
 * matching that direction and plays "take". On each resetCharactor call, dxx changes by dxSpeed
 * scaled by frame time and gamespeed. A character more than 5 units outside the span gets
 * onMove(10, PI/2, false) and uptype 1.
 */
using UnityEngine;

/// <summary>
/// 拉
/// </summary>
public class TakeCapture : BaseCapture
{
    public TakeCapture()
        : base()
    {
    }

    float dxSpeed = 60;
    int direction = 1;
    public override void initParams(ItemData idata)
    {
        // A time of 0 gives dxSpeed -60 and direction 1. Any other value gives 60 and -1. Both are
        // set before base.initParams runs.
        if (idata.time == 0)
        {
            dxSpeed = -60;
            direction = 1;
        }
        else
        {
            dxSpeed = 60;
            direction = -1;
        }
        base.initParams(idata);
    }

    protected override void resetView(string subType)
    {
        // Direction 1 loads the "_0" controller and -1 the "_1" controller.
        string ss = animationPath + subType + "_" + (direction == 1 ? "0" : "1");
        RuntimeAnimatorController tm2 = AnimationData.instance.getController(ss);
        animation1 = transform.GetChild(0).GetComponent("Animator") as Animator;
        animation1.runtimeAnimatorController = tm2;
        animation1.Play("take",-1,0);
        currentAnimationSpeed1 = 1f;
        setAnimationSpeed();       
    }
    public override void Update()
    {
        base.Update();
        // Runs every frame and overrides any earlier speed: 0 while frozen, otherwise 1.
        animation1.speed = isFreeze?0:1;
    }
    public override void addCharactor(GameObject ctr, float ys)
    {
        base.addCharactor(ctr, ys);
        currentAnimationSpeed1 = 1f;
        setAnimationSpeed();
    }
    protected override void resetCharactor()
    {
        base.resetCharactor(); 
        checkFlall();
    }

    private void checkFlall()
    {
        if (_charactor != null)
        {
            // For example, with dxSpeed -60, deltaTime 0.02 and gamespeed 1, dxx grows by 1.2 per
            // call.
            dxx -= dxSpeed * Time.deltaTime * GameConfig.gamespeed;
            // Releases the character when its x is below transform x - 5, or more than 5 past
            // transform x + ww.
            if (transform.position.x > _charactor.transform.position.x + 5 || transform.position.x + ww < _charactor.transform.position.x - 5)
            {
                EggController pe = _charactor.GetComponent("EggController") as EggController;
                pe.onMove(10, Mathf.PI / 2,false);
                pe.uptype = 1;
            }
        }
    }

    protected override void initFreezeMov()
    {
        GameObject mov = FloorData.instance.getObjByname("freeze");
        freezeMov = Instantiate(mov) as GameObject;
        freezeMov.transform.parent = this.transform;
        freezeMov.transform.localPosition = new Vector3(-2.479996f, 0.4020386f, 0f);
        freezeMov.transform.localScale = new Vector3(0.97f, 1.21f, 0f);
        freezeMov.SetActive(false);
    }
}
