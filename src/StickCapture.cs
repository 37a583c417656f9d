/*
 * A mud surface that sets isStick on the EggController of a character placed on it, unless the
 * surface is frozen. When the character is removed while the surface is not frozen, a mud effect
 * appears 5 units below the character's bottom. Freezing and unfreezing re-sync isStick, so a
 * frozen surface never sticks.
 */
using UnityEngine;

/// <summary>
/// 泥浆
/// </summary>
public class StickCapture : BaseCapture
{
    public StickCapture()
        : base()
    {
    }
    public override void addCharactor(GameObject ctr, float ys)
    {
        // The base call runs first so that _charactor is set before it is read below.
        base.addCharactor(ctr, ys);

        if (isFreeze)
        {
            return;
        }
        EggController pe = _charactor.GetComponent("EggController") as EggController;
        pe.isStick = true;
    }

    public override void removeCharactor()
    {
        if (!isFreeze)
        {
            EggController pe = _charactor.GetComponent("EggController") as EggController;
            float cx = _charactor.transform.position.x;

            // The effect's y is the character's y minus bottomY minus 5.
            pe.createEffect(0, 0, 0, cx, _charactor.transform.position.y - pe.bottomY - 5, EffectManager.EFFECT_TYPE.mud);
        }
        // The base removal comes after the effect, while _charactor is still usable.
        base.removeCharactor();
    }

    protected override void resizeFreezeMov()
    {
        freezeMov.transform.localPosition = new Vector3(-1.284378f, -0.2485352f, 0f);
        freezeMov.transform.localScale = new Vector3(1f, 1f, 0f);
    }
    protected override void onfreeze()
    {
        base.onfreeze();
        checkCtr();
    }
    protected override void onUnfreeze()
    {
        base.onUnfreeze();
        checkCtr();
    }
    private void checkCtr()
    {
        if (_charactor)
        {
            EggController pe = _charactor.GetComponent("EggController") as EggController;
            // isStick is the opposite of isFreeze. This is called after the base hooks, so it
            // reads isFreeze as they left it.
            pe.isStick = isFreeze ? false : true;
        }
    }
}
