/*
 * A platform that collapses after being stood on: resetView loads the scene's controller onto a
 * paused Animator and stops the legacy Animation. addCharactor sets hitType to 1, and the next
 * Update that is unfrozen, in GAME_PLAY and outside stopped time moves it to 2 and plays the fall
 * at speed 2. onDown marks the platform dead, calls onMove(0, π/2, false) on the character with
 * uptype 1, speeds the Animator to 30 and plays sound 14.
 */
using UnityEngine;

public class FloorBad : BaseCapture
{
    public float startTime;
    public float stayTime;
    protected Animation anima;
    //1已经站立
    private int hitType = 0;
    public FloorBad()
    {
    }

    public override void initParams(ItemData idata)
    {
        base.initParams(idata);
        stayTime = idata.time;
    }



    protected override void resetView(string subType)
    {
        string controllerPath = animationPath + subType;
       
        RuntimeAnimatorController controller = AnimationData.instance.getController(controllerPath);

        // Expects the Animator on the first grandchild and the legacy Animation on the first
        // child.
        animation1 = this.transform.GetChild(0).GetChild(0).GetComponent("Animator") as Animator;
        animation1.runtimeAnimatorController = controller;
        currentAnimationSpeed1 = 0;
        setAnimationSpeed();

        anima = this.transform.GetChild(0).GetComponent("Animation") as Animation;
        if (anima)
        {
            anima.Stop();
        }

    }

    public override void checkInscence()
    {
        base.checkInscence();
    }
    public override void Update()
    {
        if(isFreeze)
        {
            return;
        }
        if(GameConfig.gameStatu!=GameStatuEnum.GAME_PLAY)
        {
            return;
        }
        base.Update();
        //开始套动画   

        if (hitType == 1&&!GameConfig.isStopTime)
        {

            hitType=2;
            startFall();
        }


    }


    public override void addCharactor(GameObject ctr,float ys)
    {
        base.addCharactor(ctr,ys);
        hitType = 1;

    }

    /// <summary>
    /// Unfrozen landings play sound 35; frozen ones use the base sound.
    /// </summary>
    protected override void standSound()
    {
        if( isFreeze)
        {
            base.standSound();
        }
        else
        {
            SoundEffctManager.instance.playEffectSound(35);
        }
      
    }

    private void startFall()
    {
        currentAnimationSpeed1 = 2;
        setAnimationSpeed();
        if (anima)
              anima.Play();
    }

    public void onDown()
    {
        isAlive = false;
        //获取里面的人物
        if (_charactor != null)
        {
            EggController eggClass = _charactor.GetComponent("EggController") as EggController;
            eggClass.onMove(0, Mathf.PI / 2f, false);
            eggClass.uptype = 1;
        }

        if (animation1)
        {
            currentAnimationSpeed1 = 30;
            setAnimationSpeed();
        }

        SoundEffctManager.instance.playEffectSound(14);

    }

    /// <summary>
    /// If the character is still aboard when unfrozen, the fall is armed again for the next Update.
    /// </summary>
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
        freezeMov.transform.localPosition = new Vector3(-1.852295f, 0.3193359f, 0);
        freezeMov.transform.localScale = new Vector3(1,1,0);
    }
}
