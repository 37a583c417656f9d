/*
 * The same pickup as ItemCapture, except the item is always 1. It shows "ui/items/1" on the child
 * "kimg". When the player comes within 60 units it sets controllType to 1, calls doUseItem(0) and
 * destroys itself.
 */
using UnityEngine;

/// <summary>
/// 碰撞到道具
/// </summary>
public class ToolCapture : BaseCapture
{
    private GameObject _pl;
    private float disNum = 60;
    private int itemIndex = -1;

    public ToolCapture()
        : base()
    {

    }

    protected override void initmmxxyy(ItemData idata)
    {
        base.initmmxxyy(idata);
        // Both x bounds move 50 units right after the base setup.
        minX += 50;
        maxX += 50;
    }
    protected override void initFreezeMov()
    {
    }
    // Use this for initialization
    void Start()
    {
        if (_pl == null)
        {
            _pl = PlayerUtil.getPlayerGmaeObject();
        }
        itemIndex = 1;
        Texture2D tm2 = IMGData.instance.getTexture("ui/items/" + itemIndex);
        SpriteRenderer sr = TransformUtil.getChildByName(transform, "kimg").GetComponent("SpriteRenderer") as SpriteRenderer;
        sr.sprite = Sprite.Create(tm2, new Rect(0, 0, tm2.width, tm2.height), new Vector2(0.5f, 0.5f), 1);
    }

    public override void Update()
    {
        base.Update();
        checkCrush();
    }

    private void checkCrush()
    {
        // _pl is only looked up in Start. Nothing happens while the player is missing or inactive.
        if (_pl && _pl.activeSelf)
        {
            float ddx = Vector3.Distance(_pl.transform.position, transform.position);
            if (ddx < disNum)
            {
                Controller.instance.controllType = 1;
                Controller.instance.doUseItem(itemIndex - 1);
                Destroy(this.gameObject);
            }
        }
    }
}
