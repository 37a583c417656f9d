/*
 * Level-select panel that replaces the base background steps with empty ones, wires its existing
 * main button to onBack, and reacts to three polled events to show itself or toggle its buttons.
 */
using UnityEngine;

public class LevelContainer : BasePannel {
	private Vector3 pressPoint;
	
	public override void Awake() {	
		// Both tween ends sit at z -5, and initCover is not called here.
		startPosition.z=-5;
		endPosition.z=-5;
		initMtweens();
		initBack();
		addBtn2("btnMain","onBack");
		hidePannel();
	}
	protected override void resetBackSize (Vector3 ps)
	{
	}
	protected override void initBack ()
	{
		
	}

	protected void addBtn2(string btnName, string funcName){
		GameObject obj= transform.Find("downUI").Find(btnName).gameObject;
		ButtonBase bb = obj.GetComponent("ButtonBase") as ButtonBase ;
		bb.eventReceiver=gameObject;
		bb.callWhenFinished=funcName;
	}
	// Update is called once per frame
	void Update () {
		if(EventManager.instance.getMessage(EventEnum.SHOW_LEVEL_PANNEL)!=null){
			showPannel();
		}
		if(EventManager.instance.getMessage(EventEnum.HIDE_LEVEL_BTN)!=null){
			gameObject.BroadcastMessage("hideBtns");
		}
		if(EventManager.instance.getMessage(EventEnum.SHOW_LEVEL_BTN)!=null){
			gameObject.BroadcastMessage("showBtns");
		}
	}
	public override void showPannel(){
		// Unlike the base, no slide tween runs; showing means calling doShow and broadcasting
		// showBtns to the children.
		doShow();
		BroadcastMessage("showBtns");
	}
	void resetTween(Vector3 tot, string endFun){
	}
	
	public void onShowPageBtns(){
		BroadcastMessage("showBtns");
	}
	public void onShowEnd(){
		BroadcastMessage("showBtns");
		clearObject();
	}
	private void clearObject(){
		// LoadPannel polls HIDE_LOAD_PANNEL and hides itself.
		EventManager.instance.sendMessage(new Eventt(EventEnum.CLEAR_GAME));
		EventManager.instance.sendMessage(new Eventt(EventEnum.HIDE_LOAD_PANNEL));
	}
	public void onBack(){
		BroadcastMessage("hideBtns");
		isShow=false;
		// Expects an object named mainUI in the scene to receive showPannel.
		GameObject mainTool=GameObject.Find("mainUI"); 
		mainTool.SendMessage("showPannel");
	}
	public override void hidePannel(){
		base.hidePannel();
	}
}
