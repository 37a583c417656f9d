using UnityEngine;

/// <summary>
/// In-game skill button ("btnSkill"): it shows the equipped item (PlayerPerfsData.getCurrentItemIndex)
/// with its count, and a click during play uses one of them through Controller.doUseItem, which
/// starts the buffer of that item.
/// </summary>
public class ButtonSkill : ButtonBase {
	private int shownIndex = -2;
	private int shownNum = -1;

	void Start(){
		refreshUI();
	}

	/// <summary>
	/// Also follows changes that send no "refreshUI", such as the free item of the level 4 guide.
	/// </summary>
	void Update(){
		int idx = PlayerPerfsData.getCurrentItemIndex();
		if(idx != shownIndex || (idx >= 0 && PlayerPerfsData.getItemNum(idx) != shownNum)){
			refreshUI();
		}
	}

	/// <summary>
	/// Icon (ui/items/N, numbered from 1) on the child "skillIco" and count on "skillNum"; both empty
	/// when no item is equipped. Also the receiver of the "refreshUI" broadcast after a purchase.
	/// </summary>
	public void refreshUI(){
		int idx = PlayerPerfsData.getCurrentItemIndex();
		SpriteRenderer ico = TransformUtil.getChildByName(this.transform, "skillIco").GetComponent("SpriteRenderer") as SpriteRenderer;
		TextLable num = TransformUtil.getChildByName(this.transform, "skillNum").GetComponent("TextLable") as TextLable;
		num.initParam(TextLable.WORDTYPE.ITEM, 16, 0.6f, 60, true);
		shownIndex = idx;
		shownNum = idx >= 0 ? PlayerPerfsData.getItemNum(idx) : -1;
		if(idx < 0){
			ico.sprite = null;
			num.text = string.Empty;
			return;
		}
		Texture2D pic = IMGData.instance.getTexture("ui/items/" + (idx + 1));
		if(pic != null){
			ico.sprite = Sprite.Create(pic, new Rect(0, 0, pic.width, pic.height), new Vector2(0.5f, 0.5f), 1);
		}
		num.text = PlayerPerfsData.getItemNum(idx).ToString();
	}

	/// <summary>
	/// Only during play, and only with one of the equipped item left.
	/// </summary>
	protected override void doClick(){
		int idx = PlayerPerfsData.getCurrentItemIndex();
		if(GameConfig.gameStatu != GameStatuEnum.GAME_PLAY || idx < 0 || PlayerPerfsData.getItemNum(idx) <= 0){
			return;
		}
		Controller.instance.controllType = 0;
		Controller.instance.doUseItem(idx);
		refreshUI();
		base.doClick();
	}
}
