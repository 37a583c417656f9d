/*
 * Runs the shop window, which loads scene-specific textures and slides down into view over the
 * camera when opened. It hosts the buyUI dialog through showBuy and closeBuy, which move the
 * shared backdrop between depths 200 and 100. Escape jumps to the level map, and onShowMain hides
 * the shop and shows the count window.
 */
using UnityEngine;

public class WindowShop : WindowBase {	
	
	private float yy1;
	private float yy2;
	private float xx1;
	private float xx2;
	private Vector3 btnPosition;
	void Start(){
		addBtn ("btnMainGame", "onShowMain");
		initView ();
		btnPosition = new Vector3 (0, -293, 0);
		
		float sh = 630;
		xx1 = 80;
		xx2 = 520;
		// For a screen height of 960 this gives yy1 = 165 + 90 = 255 and yy2 = 795 - 30 = 765.
		yy1 = (GameConfig.screenHeight - sh) / 2 + 50 + 40;
		yy2 = (GameConfig.screenHeight + sh) / 2 + 50 - 80;
		// Screens under 1000 high shrink both panels to 80%.
		if (GameConfig.screenHeight < 1000)
		{
			TransformUtil.getChildByName(this.transform, "shopUI").localScale = new Vector3 (0.8f, 0.8f, 0.8f);
			TransformUtil.getChildByName(this.transform, "buyUI").localScale = new Vector3 (0.8f, 0.8f, 0.8f);
		}
	}
	
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			onShowLevel();
		}
	}
	
	private bool checkIsPress(Vector3 ps,Vector3 pt){
		
		float ww = 135;
		float hh = 130;
		// True only inside a 135 by 130 box centred on pt, with the edges excluded, e.g. with pt
		// at x 0, x 67 is inside and x 68 is outside.
		if (ps.x > pt.x - ww / 2 && ps.x < pt.x + ww / 2 && ps.y > pt.y - hh / 2 && ps.y < pt.y + hh / 2) {
			return true;
		}
		return false;
	}
	
	//打开商店
	public void open(){
		SoundEffctManager.instance.playEffectSound (15);
		MainPopUpSys.instance.showBack (100);
		gameObject.SetActive (true);
		// Starts one screen height above the camera, then tweens to 50 above the camera's y over
		// 0.7 seconds.
		transform.position = new Vector3 (Camera.main.transform.position.x,Camera.main.transform.position.y + GameConfig.screenHeight,0);
		((WindowShopItems)TransformUtil.getChildByName(this.transform,"itemContainer").GetComponent ("WindowShopItems")).checkBtns ();
		// Stops running iTweens so an earlier slide cannot fight the new one.
		iTween.Stop ();
		iTween.MoveTo (gameObject, iTween.Hash ("y", Camera.main.transform.position.y + 50, "time", 0.7f));
	}
	
	public void onShowMain(){
		iTween.Stop ();
		WindowCount.instance.showCount (true);
		gameObject.SetActive(false);
	}
	
	private void hideShop(){
		SoundEffctManager.instance.playEffectSound (15);
		iTween.Stop ();
		transform.parent.SendMessage ("onHideShop");
	}
	//显示地图
	public void onShowLevel(){
		WindowManager.WinManager.startPopPannel (WindowManager.winEnum.level);
	}
	
	public void showBuy(){
		// Depth 200 covers the shop behind the buy dialog; closeBuy returns it to 100.
		MainPopUpSys.instance.showBack (200);
		enableBtns (false);
		((WindowBuy)TransformUtil.getChildByName (this.transform,"buyUI").GetComponent ("WindowBuy")).open ();
	}
	
	//关闭商店购买
	public void closeBuy(){
		MainPopUpSys.instance.showBack (100);
		transform.Find ("buyUI").gameObject.SetActive (false);
		enableBtns (true);
		transform.Find ("shopUI").BroadcastMessage ("enableBtns", true);
	}
	
	private void initView(){

		// The scene index is 0-based while folders are 1-based, e.g. index 0 loads
		// "scences/scence1"; debug types above 10 force folder 4.
		int si = ScenceData.instance.currentScenceIndex + 1;
		if (GameConfig.debugType > 10) {
			si = 4;
		}
		string path = "scences/scence" + si + "/shop/";
		Texture2D shopbackT = IMGData.instance.getTexture (path + "shopback");
		initRenderer ("shopback", shopbackT, new Rect (0, 0, shopbackT.width, shopbackT.height), new Vector2 (0.5f, 0.5f));
		Texture2D itemSelectT = IMGData.instance.getTexture (path + "itemSelect");	
		initRenderer ("itemSelect", itemSelectT, new Rect (0, 0, itemSelectT.width, itemSelectT.height), new Vector2 (0.5f, 0.5f));
		
		Texture2D onbackT = IMGData.instance.getTexture ("scences/scence" + si + "/btns");	
		// Uses only the 132 by 122 region at (21, 9) of the shared buttons texture.
		initRenderer ("onback", onbackT, new Rect (21, 9, 132, 122), new Vector2 (0.5f, 0.5f));
	}
}
