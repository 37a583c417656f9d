/*
 * Title panel. Awake skips the base background and cover, hides itself, wires the buttons found
 * under items/btns and places the logo; onStart hands over to the level panel by posting
 * SHOW_LEVEL_PANNEL.
 */
using UnityEngine;

public class MainPannel : BasePannel {
	public override void Awake() {
		initMtweens();		
		hidePannel();
		addMainBtns();
		resetLogo();
		
	}
	 
	private void resetLogo(){
		// Places the logo midway between 800 and the screen height; e.g. height 960 gives y 880.
		float tph=(GameConfig.screenHeight+800)*0.5f;
		transform.Find("items").Find("logo").localPosition=new Vector3(0,tph,-3);
	}
	private void addMainBtns(){
		addBtn2("btn1Start","onStart");
		addBtn2("btn3Option " ,string.Empty);
		
	}
	protected void addBtn2(string btnName, string funcName){
		GameObject obj= transform.Find("items").Find("btns").Find(btnName).gameObject;
		ButtonBase bb = obj.GetComponent("ButtonBase") as ButtonBase ;
		bb.eventReceiver=gameObject;	
		bb.callWhenFinished=funcName;
		btnArr.Add(obj);
	}
	private GameObject getMainPre(string link){
		return Resources.Load("pre/"+link) as GameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(EventManager.instance.getMessage(EventEnum.SHOW_MAIN_PANNEL)!=null){
			showPannel();
		}
	}
	public override void showPannel(){
		base.showPannel();
	}
	
	//on showLevel
	public void onShowLevel(){
		foreach(GameObject obj in btnArr){
		}
		EventManager.instance.sendMessage(new Eventt(EventEnum.SHOW_LEVEL_PANNEL));
		hidePannel();
	}
	public void onShowEnd(){
		print("-----onShowEnd"+_isActive);
		_isActive=true;
		resetMain();
		EventManager.instance.sendMessage(new Eventt(EventEnum.HIDE_LOAD_PANNEL));
		// Expects a scene object named levelUI to receive doHide.
		GameObject levelTool=GameObject.Find("levelUI"); 
		levelTool.SendMessage("doHide");
		
	}
	public void onStart(){
		print("-----onStart"+_isActive);
		// _isActive blocks repeat starts until onShowEnd sets it back to true; onReset uses the
		// same guard.
		if(!_isActive){
			return;
		}
		_isActive=false;
		onShowLevel();
	}
	public void onExit(){
		Application.Quit();
	}
	public void onReset(){
		if(!_isActive){
			return ;
		}
		PlayerPerfsData.resetGame();
		GameObject levelTool=GameObject.Find("levelUI"); 
		levelTool.BroadcastMessage("setLevels");
	}
	public void resetMain(){
		transform.localPosition=new Vector3(0,0,-1);
	}
	
	
}
