/*
 * A platform that drops once stood on, driven by one Animator: resetView starts 'floorbad' at time
 * 0 with speed 0, holding its first frame. The next unfrozen Update after a landing, with time
 * running, restarts the state at speed 1, marks the platform dead and calls onMove on the
 * character. Unfreezing rearms the drop if the character is aboard; landings play sound 13, or the
 * base sound while frozen.
 */
using UnityEngine;

public class FloorBad2 : BaseCapture
{
    //1已经站立
    private int hitType = 0;
    public FloorBad2()
    {
    }

  


    protected override void resetView(string subType)
    {
        string controllerPath = animationPath + subType;
        RuntimeAnimatorController controller = AnimationData.instance.getController(controllerPath);

        animation1 = this.transform.GetChild(0).GetComponent("Animator") as Animator;
        animation1.runtimeAnimatorController = controller;
        animation1.Play("floorbad",-1,0);
        currentAnimationSpeed1 = 0;
        setAnimationSpeed();
       
    }

  

    public override void Update()
    {
        if(isFreeze)
        {
            return;
        }

        base.Update();
        //开始套动画   

        if (hitType == 1 && !GameConfig.isStopTime)
        {
            hitType = 2;
            startFall();
        }


    }
    private void startFall()
    {

        animation1.Play("floorbad",-1,0);
        currentAnimationSpeed1 = 1;
        setAnimationSpeed();
        isAlive = false;
        //获取里面的人物
        if (_charactor)
        {
            EggController eggClass = _charactor.GetComponent("EggController") as EggController;
            eggClass.onMove(0, Mathf.PI / 2f, false);
            eggClass.uptype = 1;
        }
    }


    /// <summary>
    /// Unlike FloorBad, a landing while frozen does not arm the drop; onUnfreeze does it later.
    /// </summary>
    public override void addCharactor(GameObject ctr,float ys)
    {
        base.addCharactor(ctr,ys);
        if(isFreeze)
        {
            return;
        }
        hitType = 1;

    }

    protected override void standSound()
    {
        if (isFreeze)
        {
            base.standSound();
        }
        else
        {
            SoundEffctManager.instance.playEffectSound(13);
        }
        
    }

    protected override void onUnfreeze()
    {

        base.onUnfreeze();
        if (_charactor)
        {
            hitType = 1;
        }
    }
    protected override void resizeFreezeMov()
    {
        freezeMov.transform.localPosition = new Vector3(-0.877655f, -0.6477661f, 0);
        freezeMov.transform.localScale = new Vector3(1, 1, 0);
    }
}
