using UnityEngine;

/// <summary>
/// One item of the in-game shop (WindowShopItems.itemPre). It is named by its item index "0".."8",
/// which a click sends to WindowShopItems.onClick. It shows the item's icon (ui/items/N, numbered
/// from 1) and the count owned on its child "num".
/// </summary>
public class ButtonShopItem : ButtonBase {

	public override void initButton(){
		base.initButton();
		int idx = int.Parse(gameObject.name);
		Texture2D pic = IMGData.instance.getTexture("ui/items/" + (idx + 1));
		SpriteRenderer sr = GetComponent("SpriteRenderer") as SpriteRenderer;
		if(pic != null){
			sr.sprite = Sprite.Create(pic, new Rect(0, 0, pic.width, pic.height), new Vector2(0.5f, 0.5f), 1);
		}
		refreshUI();
	}

	/// <summary>
	/// Receiver of WindowBuy's "refreshUI" broadcast after a purchase.
	/// </summary>
	public void refreshUI(){
		int idx = int.Parse(gameObject.name);
		TextLable num = TransformUtil.getChildByName(this.transform, "num").GetComponent("TextLable") as TextLable;
		num.initParam(TextLable.WORDTYPE.ITEM, 16, 0.6f, 105, true);
		num.text = PlayerPerfsData.getItemNum(idx).ToString();
	}
}
