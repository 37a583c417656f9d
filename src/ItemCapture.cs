/*
 * A pickup that chooses a random item on Start and shows its icon on the child "kimg". Each frame
 * it measures the distance to the player. Within 60 units it sets controllType to 1, passes the
 * item number minus one to doUseItem and destroys itself.
 */
using UnityEngine;

/// <summary>
/// 碰撞到道具
/// </summary>
public class ItemCapture : BaseCapture
{
    private GameObject _pl;
    private float disNum = 60;
    private int itemIndex = -1;

    public ItemCapture()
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
        if(_pl==null)
        {
            _pl = PlayerUtil.getPlayerGmaeObject();
        }
        int[] items = new int[5] { 2, 5, 7, 8, 9 };
        // Random.Range with int arguments excludes the upper bound, so the index is 0 to 4. For
        // example, 3 maps to item 8.
        itemIndex = Random.Range(0, items.Length);
        itemIndex = items[itemIndex];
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
        // _pl is looked up only in Start. Nothing happens while the player is missing or inactive.
        if(_pl&&_pl.activeSelf)
        {
            float ddx = Vector3.Distance(_pl.transform.position, transform.position);
            if (ddx < disNum)
            {
                Controller.instance.controllType = 1;
                // For example, item 8 is passed as 7.
                Controller.instance.doUseItem(itemIndex-1);
                Destroy(this.gameObject);
            }
        }
    }
}
