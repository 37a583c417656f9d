/*
 * A platform that hurts the character on landing: addCharactor does the base attach, then calls
 * onHurt unless the character is springing. removeCharactor sets isHitOver and the next Update
 * clears it, so a landing before that Update does no harm.
 */
using UnityEngine;


public class CiCapture : BaseCapture
{


    public CiCapture()
    {

    }

    private bool isHitOver = false;


    public override void addCharactor(GameObject ctr,float ydis)
    {

        print("on hit");
        base.addCharactor(ctr, ydis);
        if (isHitOver)
        {
            return;
        }



        EggController eggClass = ctr.GetComponent("EggController") as EggController;
        if (!eggClass.isSpring)
        {
            eggClass.onHurt();
        }
    }
    public override void Update()
    {
        base.Update();
        if (isHitOver)
        {
            isHitOver = false;
        } 
    }
    public override void removeCharactor()
    {
        base.removeCharactor();
        isHitOver = true;
    }

    public override void initParams(ItemData idata)
    {

        // Adding 16 to y of the clone puts the platform 16 units lower, since the base negates y.
        ItemData newClass = idata.clone();
        newClass.y = newClass.y + 16;
        base.initParams(newClass);
    }

    protected override void initFreezeMov()
    {
        GameObject objc = FloorData.instance.getObjByname("freeze");
        freezeMov = Instantiate(objc) as GameObject;
        freezeMov.transform.parent = this.transform;
        freezeMov.transform.localPosition = new Vector3(0, -1.929993f, 0);
        freezeMov.transform.localScale = new Vector3(0.96f, 0.5f, 0);
        freezeMov.SetActive(false);

    }
}
