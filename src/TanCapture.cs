/*
 * A spring pad. resetView loads the controller at animationPath + subType and holds "tan" at speed
 * 0. onTan replays the animation and launches the character upward. It runs when a character is
 * added to an unfrozen pad, or when the pad unfreezes with a character on it. The launch speed is
 * GameConfig.tanSpeed, or CharactorDATA.speedNum times 1.5 when the character's isSpring is set.
 */
using UnityEngine;

/// <summary>
/// 弹
/// </summary>
public class TanCapture : BaseCapture{
    public TanCapture()
        : base() {

    }

    protected override void resetView(string subType)
    {
        string ss = animationPath + subType;
        RuntimeAnimatorController tm2 = AnimationData.instance.getController(ss);
        animation1 = transform.GetChild(0).GetComponent("Animator") as Animator;
        animation1.runtimeAnimatorController = tm2;
        animation1.Play("tan",-1,0);
        // Sets the animator speed and currentAnimationSpeed1 to 0 together, so the pad stays still
        // until onTan.
        currentAnimationSpeed1 = animation1.speed = 0;
    }
    protected override void onUnfreeze()
    {
        base.onUnfreeze();
        // A character that landed while the pad was frozen is launched as soon as it thaws.
        if (_charactor)
        {
            onTan();
        }
    }

    protected override void standSound()
    {
        if(!isFreeze)
        {
            // Sound effect 34 plays on an unfrozen pad. A frozen pad keeps the base sound.
            SoundEffctManager.instance.playEffectSound(34);
        }
        else
        {
            base.standSound();
        }
    }

    public override void addCharactor(GameObject ctr, float ys)
    {
        base.addCharactor(ctr, ys);
        
        if (isFreeze)
        {
            return;
        }
        onTan();
    }

    private void onTan()
    {
        animation1.Play("tan",-1,0);
        currentAnimationSpeed1 = 1f;
        setAnimationSpeed();
        EggController pe = _charactor.GetComponent("EggController") as EggController;
        float ss = GameConfig.tanSpeed;
        if (pe.isSpring)
        {
            ss = CharactorDATA.speedNum * 1.5f;
        }
        pe.onMove(ss, Mathf.PI / 2, false);
        // uptype 1 is the same value TakeCapture sets when it releases a character.
        pe.uptype = 1;
    }

    protected override void initFreezeMov()
    {
        GameObject mov = FloorData.instance.getObjByname("freeze");
        freezeMov = Instantiate(mov) as GameObject;
        freezeMov.transform.parent = this.transform;
        freezeMov.transform.localPosition = new Vector3(0.3500061f, -2.432373f, 0f);
        freezeMov.transform.localScale = new Vector3(0.97f, 1.26f, 0f);
        freezeMov.SetActive(false);
    }
}
