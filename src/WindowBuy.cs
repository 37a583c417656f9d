/*
 * Shop popup for one item, chosen by the static showIndex. The item can be bought with gold or
 * diamonds, or set as the current item. open plays a sound, fills the icon, title, owned count and
 * prices through initItem, and then shows the window. Purchases change PlayerPerfsData and
 * broadcast refreshUI and showGold, so other panels redraw their counts. Textures come from the
 * shop folder of the current scene, chosen by getFolderStr.
 */
using UnityEngine;

public class WindowBuy : WindowBase {

	/// <summary>
	/// Static, so it is shared by all instances and keeps the selected item between openings;
	/// getGoldNum prices indices 0 to 8.
	/// </summary>
	public static int showIndex = 0;
	private float yy1;
	private float yy2;
	private float xx1;
	private float xx2;
	private Vector3 btnPosition;
	/// <summary>
	/// Divisor from gold price to diamond price, using integer division: 500 gold becomes 50
	/// diamonds, and 100 gold becomes 10.
	/// </summary>
	private int hV = 10;

	void Start () {
		addBtn ("buyDiamon", "onDiamon");
		addBtn ("buyGold", "onGold");
		addBtn ("buyUse", "onUse");
		initView();
		btnPosition = new Vector3 (0, -293, 0);
		float wheight = 630f;
		xx1 = 80;
		xx2 = 520;
		yy1 = (GameConfig.screenHeight - wheight) / 2 + 50;
		yy2 = (GameConfig.screenHeight + wheight) / 2 + 50 - 80;
	}

	public void open()
	{
		SoundEffctManager.instance.playEffectSound (15);
		initItem ();
		this.gameObject.SetActive (true);
	}

	public void initItem()
	{
		// Item files are numbered from 1, so showIndex 0 loads "ui/items/1".
		Texture2D pic = IMGData.instance.getTexture ("ui/items/" + (showIndex + 1));
		Transform uiSkill = TransformUtil.getChildByName (this.transform , "skillIco");
		if (pic) {
			(uiSkill.GetComponent ("SpriteRenderer") as SpriteRenderer).sprite = Sprite.Create (pic, new Rect (0f, 0f, (float)pic.width, (float)pic.height), new Vector2 (0.5f, 0.5f), 1f);
		}
		Texture2D pic0 = IMGData.instance.getTexture (getFolderStr () + "itemInfo/" + (showIndex + 1));
		initRenderer ("title" , pic0 , new Rect (0f, 0f, (float)pic0.width, (float)pic0.height), new Vector2 (0.5f, 0.5f));
		refreshUI ();
		showInfo ();
	}

	private void refreshUI()
	{
		// The "uiUse" marker shows only when this item is the one currently equipped.
		bool isUsed = PlayerPerfsData.getCurrentItemIndex () == showIndex;
		transform.Find ("uiUse").gameObject.SetActive (isUsed);
		Transform uiSkill = TransformUtil.getChildByName (this.transform, "skillIco");
		int skillNum = PlayerPerfsData.getItemNum(showIndex);
		TextLable tl = (uiSkill.Find("skillNum").GetComponent ("TextLable") as TextLable);
		tl.initParam (TextLable.WORDTYPE.ITEM, 40, 0.75f, 205, true);
		tl.text = skillNum + "";
	}

	bool checkIsPress(Vector3 ps,Vector3 pt)
	{
		float lws = 135;
		float lwh = 130;
		// Strict bounds on a 135 × 130 box centred on pt. For pt (0,0), x must lie strictly
		// between -67.5 and 67.5; a point exactly on an edge is outside.
		if(ps.x > (pt.x -lws/2) &&(ps.x < (pt.x + lws/2))
			&&(ps.y > (pt.y -lwh/2))&&(ps.y < (pt.y + lwh/2)))
		{
			return true;
		}
		return false;
	}

	public void onclose()
	{
		SoundEffctManager.instance.playEffectSound (15);
		// Stops running iTween animations before asking the parent to close the buy window.
		iTween.Stop ();
		this.transform.parent.SendMessage ("closeBuy");
	}

	public void onDiamon()
	{
		// Same price as shown in showInfo. For item 1 (200 gold), the player needs at least 20
		// diamonds; otherwise the WindowCJ prompt opens.
		if (PlayerPerfsData.getDiamon () < getGoldNum ()/hV) {
			showCJ();
		}else
		{
			PlayerPerfsData.addDiamon (-(getGoldNum ()/hV));
			PlayerPerfsData.setItemNum (showIndex, PlayerPerfsData.getItemNum(showIndex) + 1);
			// Broadcasts to the grandparent so sibling panels refresh, not only this window.
			transform.parent.parent.BroadcastMessage ("refreshUI");
			GameObject obj = GameObject.Find ("downContainer");
			obj.BroadcastMessage ("showGold");
			SoundEffctManager.instance.playEffectSound2 (16);
			string str = showIndex.ToString();
		}
	}

	public void onGold()
	{
		// debugType 100 lets the purchase through without enough gold; the gold is still deducted.
		if (PlayerPerfsData.getGold () >= getGoldNum () || GameConfig.debugType == 100) {
			PlayerPerfsData.addGold (-(getGoldNum ()));
			PlayerPerfsData.setItemNum (showIndex, PlayerPerfsData.getItemNum(showIndex) + 1);
			transform.parent.parent.BroadcastMessage ("refreshUI");
			GameObject obj = GameObject.Find ("downContainer");
			obj.BroadcastMessage ("showGold");
			SoundEffctManager.instance.playEffectSound2 (16);
			string str = showIndex.ToString();

		} else {
			showCJ();
		}
	}

	public void onUse()
	{
		PlayerPerfsData.setCurrentItem (showIndex);
		// Refreshes the skill button separately when it exists, because it may sit outside this
		// window's parent.
		transform.parent.BroadcastMessage ("refreshUI");
		GameObject obj = GameObject.Find ("btnSkill");
		if (obj) {
			ButtonSkill bs = obj.GetComponent("ButtonSkill") as ButtonSkill;
			bs.refreshUI ();
		}
		onclose ();
	}

	public void onUse2()
	{
		string skillArray = SkillUtil.getSkillInfo(showIndex);
		// -1 clears the current item selection.
		PlayerPerfsData.setCurrentItem (-1);
		transform.parent.BroadcastMessage ("refreshUI");
		onclose ();
	}

	private void showInfo()
	{
		TextLable gold = (TransformUtil.getChildByName(this.transform , "txtGold").GetComponent("TextLable") as TextLable);
		TextLable diamon = (TransformUtil.getChildByName(this.transform , "txtDiamon").GetComponent("TextLable") as TextLable);
		gold.initParam(TextLable.WORDTYPE.GOLD, 16, 0.8f, 205);
		diamon.initParam (TextLable.WORDTYPE.DIAMON, 16, 0.8f, 205);
		int num = getGoldNum ();
		gold.text = num + "";
		diamon.text = (num/hV) + "";
		Transform itemWordBox = TransformUtil.getChildByName (this.transform, "itemWord");
		SpriteRenderer itemWordRenderer = (itemWordBox.GetComponent ("SpriteRenderer") as SpriteRenderer);
		int scenceIdx = 1;
		// This path always uses scene 1, unlike getFolderStr. Item index 0 loads ".../item01".
		Texture2D pic0 = IMGData.instance.getTexture ("scences/scence" + scenceIdx + "/shop/itemInfo" + "/item0" + (showIndex + 1));
		itemWordRenderer.sprite = Sprite.Create(pic0, new Rect(0,0, pic0.width, pic0.height), new Vector2(0.5f, 0.5f), 1);
	}

	private void initView()
	{
		string folder = getFolderStr ();
		Texture2D pic0 = IMGData.instance.getTexture (folder + "shopback");
		initRenderer ("shopBuy", pic0, new Rect(0,0,pic0.width, pic0.height), new Vector2(0.5f, 0.5f));
		Texture2D pic1 = IMGData.instance.getTexture (folder + "itemBackShow");
		initRenderer ("itemBackShow", pic1, new Rect(0,0,pic1.width, pic1.height), new Vector2(0.5f, 0.5f));
		Texture2D pic2 = IMGData.instance.getTexture (folder + "buyUse");
		initRenderer ("useUI", pic2, new Rect(0,0,pic2.width, pic2.height), new Vector2(0.5f, 0.5f));
	}

	public void showCJ()
	{
		WindowCJ.instance.startCJ ();
	}

	private string getFolderStr()
	{
		int idx = ScenceData.instance.currentScenceIndex + 1;
		if (GameConfig.debugType > 0) {
			// Any positive debug type forces scene 3's folder, whatever the current scene is.
			idx = 3;
		}
		return "scences/scence" + idx + "/shop/";
	}

	private int getGoldNum()
	{
		int num = 0;
		switch (showIndex) {
		case 0:
			num = 500;
			break;
		case 1:
			num = 200;
			break;
		case 2:
			num = 300;
			break;
		case 3:
			num = 200;
			break;
		case 4:
			num = 200;
			break;
		case 5:
			num = 300;
			break;
		case 6:
			num = 100;
			break;
		case 7:
			num = 100;
			break;
		case 8:
			num = 100;
			break;
		// An index outside 0 to 8 gives price 0, and therefore a diamond price of 0 too.
		default:
			break;
		}
		return num;
	}
}
