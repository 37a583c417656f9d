/*
 * Runs the diamond purchase window, which offers six packages whose counts and prices come from
 * two parallel arrays. A package button calls addDiamon, which raises the backdrop to depth 1000
 * and asks AndroidProvider to pay for that package. The provider then calls doAddDiamond with the
 * package number on success, or openCJWin on failure, and both show the window again. hideCJ picks
 * the backdrop depth from the windows currently in the scene.
 */
using UnityEngine;

public class WindowCJ : WindowBase {

	private static WindowCJ _instance;
	public static WindowCJ instance {
		get {
			return _instance;
		}
	}

	GameObject cjContent;

	/// <summary>
	/// Entry i belongs to package i+1, e.g. package 3 costs 6 and gives 120 diamonds.
	/// </summary>
	int[] pricesArr = new int[]{1,3,6,12,20,30};
	int[] diamonArr = new int[]{10,50,120,260,500,800};
	
	// Use this for initialization
	void Start () {
		_instance = this;
		transform.position = new Vector3 (300, GameConfig.screenHeight / 2, 0); 
		cjContent = TransformUtil.getChildByName (transform, "content").gameObject;
		if (GameConfig.screenHeight < 900) {
			cjContent.transform.localScale = new Vector3(0.8f,0.8f,1);
		}
		addBtn("btnOK","onBtnOK");
		addBtn("ico1","onico1");
		addBtn("ico2","onico2");
		addBtn("ico3","onico3");
		addBtn("ico4","onico4");
		addBtn("ico5","onico5");
		addBtn("ico6","onico6");
		
		initDiamon("ico1");
		initDiamon("ico2");
		initDiamon("ico3");
		initDiamon("ico4");
		initDiamon("ico5");
		initDiamon("ico6");
		
	}
	
	private void initDiamon(string icoName){
		// Reads the digit at index 3 of the name, so "ico5" gives 5 and shows 500 diamonds at
		// price 30; this only works for single-digit icon names.
		int ni =  int.Parse(icoName.Substring(3,1));
		int num = diamonArr [ni - 1];
		float money = pricesArr [ni - 1];
		
		GameObject ico = TransformUtil.getChildByName (transform, icoName).gameObject;
		TextLable _txtdiamon = (TextLable)TransformUtil.getChildByName(ico.transform, "txtDiamon").GetComponent("TextLable");
		_txtdiamon.initParam(TextLable.WORDTYPE.cj2,16, 1, 505);
		_txtdiamon.text = num + "";
		TextLable _txtprice = (TextLable)TransformUtil.getChildByName(ico.transform, "txtPrice").GetComponent("TextLable");
        _txtprice.initParam(TextLable.WORDTYPE.cj1, 10, 1, 505);
		_txtprice.text = money + "";

	}
	
	void Update () {

	}
	
	public void startCJ(){
	
		// Shows the backdrop before native init, which opens the window through initok when it
		// succeeds.
		MainPopUpSys.instance.showBack (400);
		AndroidProvider.instance.callInit ();
}
	 
	public void openCJWin(){
		MainPopUpSys.instance.showBack (400);
		SoundEffctManager.instance.playEffectSound (15);
		cjContent.SetActive (true);
	}
	
	public void hideCJ(){
		
		SoundEffctManager.instance.playEffectSound (15);
		// With no game window open, the backdrop is hidden; otherwise it drops to 200 if "buyUI"
		// exists, else to 100, so whichever window opened this one stays covered correctly.
		if (GameObject.Find ("windowGame(Clone)") == null) {
			//这说明是在主窗体弹出的界面
			MainPopUpSys.instance.hideBack ();
		}else{
			int depth = 100;
			if(GameObject.Find("buyUI")){
				 depth = 200;
			}
			MainPopUpSys.instance.showBack (depth);//200是在游戏上弹出钻石界面 100是在商店打开钻石界面
		}
		cjContent.SetActive (false);
	}
	
	private void onBtnOK(){
		hideCJ ();
	}
	
	private void onico1(){
		addDiamon (1);
	}
	private void onico2(){
		addDiamon (2);
	}
	private void onico3(){
		addDiamon (3);
	}
	private void onico4(){
		addDiamon (4);
	}
	private void onico5(){
		addDiamon (5);
	}
	private void onico6(){
		addDiamon (6);
	}
	
	private void addDiamon(int idx){
		// Depth 1000 puts the backdrop over everything while the payment is in progress.
		MainPopUpSys.instance.showBack (1000);
		AndroidProvider.instance.callAction(idx);
	}
	
	public void doAddDiamond(int idx){
		openCJWin();
		// idx is 1-based, e.g. 1 credits diamonArr[0] = 10; an idx outside 1 to 6 throws.
		int needNum = diamonArr[idx - 1];
		PlayerPerfsData.addDiamon (needNum);
		updateView ();
	}
	
	private void updateView(){
		GameObject _go = GameObject.Find ("upUI");
		if (_go) {
			_go.SendMessage ("refreshUI");
		}
	}
	
	public void onbtnFree(){
	}
	
	public void showVideoBtn(){
	}
	
	public void onVideoEnd(){
		openCJWin ();
	}
	
}
