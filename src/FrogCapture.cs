/*
 * A stationary item with a frog and an item Animator: Update and updateView do nothing, so it
 * never moves, carries or clears itself. Start builds the 'freezeI' overlay and finds both
 * Animators, which onfreeze and onUnfreeze need. Freezing jumps 'frogHit' to its end and restarts
 * 'frogStart'; unfreezing resets the MovieFrogItem and MovieFrog components.
 */
using UnityEngine;


public class FrogCapture : BaseCapture
{
  

    public FrogCapture()
    {

    }

    void Start()
    {
        initFreezeMov();

        resetView(string.Empty);

    }



    protected override void initFreezeMov()
    {
        GameObject objc = FloorData.instance.getObjByname("freezeI");
        freezeMov = Instantiate(objc) as GameObject;
        freezeMov.transform.parent = this.transform;
        resizeFreezeMov();
        freezeMov.SetActive(false);


    }
    public override void Update()
    {
        return;
    }
    protected override void updateView()
    {
        return;
    }

    protected override void resizeFreezeMov()
    {
        freezeMov.transform.localPosition = new Vector3(-13, 48, 0);
        freezeMov.transform.localScale = new Vector3(1, 1, 0);
    }

    protected override void resetView(string subType)
    {
        
        animation1 = this.transform.Find("item").GetComponent("Animator") as Animator;
        animation2 = this.transform.Find("frog").GetComponent("Animator") as Animator;
    }

    protected override void onfreeze()
    {
        base.onfreeze();
        // Normalized time 1 shows the last frame of frogHit.
        animation2.Play("frogHit", -1, 1);
        animation1.Play("frogStart",-1,0);
    }

    protected override void onUnfreeze()
    {
        base.onUnfreeze();
        this.animation1.gameObject.GetComponent<MovieFrogItem>().reset();
        this.animation2.gameObject.GetComponent<MovieFrog>().reset();
    }
}
