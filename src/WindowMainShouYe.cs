/*
 * Plays the title screen intro as a timed sequence of steps. The first time this screen appears in
 * a run, and only in debug types 0 and -1, statAction0 arms a timer. Update then calls showAction
 * whenever waitTime seconds have passed, and showAction advances showType and runs the next step.
 * Step 3 disarms the timer until an animation reports "XianLieKai" through onEggENd, and onShowFly
 * then re-arms it for steps 4 and 5. Later visits jump to the finished scene state at once.
 */
using UnityEngine;

public class WindowMainShouYe : MonoBehaviour {

	private bool isWait = false;
	private int showType = 0;
	private float curretTime;
	private float waitTime = 2;
	private GameObject PlayAOption;

	private GameObject Ji1;
	private GameObject Ji2;
	private GameObject Ji3;
	private GameObject JiDanChaoRenzz;
	private GameObject JiDanJunZi;
	private GameObject JiWoAndJiDan;
	private GameObject JiWoAndJiDan001;
	private GameObject JiWoAndJiDan002;
	private GameObject ShouYeGuang;
	
	/// <summary>
	/// Static, so it persists across instances and only the first screen of the run plays the full
	/// intro.
	/// </summary>
	private static bool isFirst = true; //描述第一次开始
	
	void Start ()
	{
		initObjs ();
		// On screens under 900 high, both objects move down 50 units from their scene positions.
		if (GameConfig.screenHeight < 900)
		{
			JiDanChaoRenzz.transform.localPosition = new Vector3 (JiDanChaoRenzz.transform.localPosition.x, JiDanChaoRenzz.transform.localPosition.y - 50, JiDanChaoRenzz.transform.localPosition.z);
			JiDanJunZi.transform.localPosition = new Vector3 (JiDanJunZi.transform.localPosition.x, JiDanJunZi.transform.localPosition.y - 50, JiDanJunZi.transform.localPosition.z);
		}

		if (isFirst && (GameConfig.debugType == 0 || GameConfig.debugType == -1)) {
			//第一次
			isFirst = false;
			statAction0 ();				
			SoundManager.instance.fixBackSound ("SoundSY", 1f, null, "onShowSound", false);
		} else {
			// Sets the step past the sequence's end without arming the timer, so Update never
			// advances this visit.
			showType = 6;
			startAction5 ();
			JiDanChaoRenzz.SetActive (true);
			JiDanJunZi.SetActive (true);
			((Animator)Ji1.transform.Find ("Ji002").GetComponent ("Animator")).Play ("Ji003", -1, 0);
			((Animator)Ji2.transform.Find ("Ji2002").GetComponent ("Animator")).Play ("Ji2-003", -1, 0);
			((Animator)Ji3.transform.Find ("Ji3002").GetComponent ("Animator")).Play ("Ji3-003", -1, 0);
			TransformUtil.getChildByName (this.transform, "JiDanFei").gameObject.SetActive (false);
			JiWoAndJiDan002.SetActive (true);
		}
	}

	public void onShowSound(){
		SoundManager.instance.changeBackSound("SoundMain");
	}

	private void initObjs(){
		PlayAOption = getObj("PlayAOption");
		
		Ji1 = getObj("Ji1");
		Ji2 = getObj("Ji2");
		Ji3 = getObj("Ji3");
		JiDanChaoRenzz = getObj("JiDanChaoRenzz");
		JiDanJunZi = getObj("JiDanJunZi");
		JiWoAndJiDan = getObj("JiWoAndJiDan");
		JiWoAndJiDan001 = getObj("JiWoAndJiDan001");
		JiWoAndJiDan002 = getObj("JiWoAndJiDan002");
		ShouYeGuang = getObj("ShouYeGuang");
		
		Ji1.SetActive (true);
		Ji2.SetActive (true);
		Ji3.SetActive (true);
	}

	/// <summary>
	/// Every child fetched through here starts inactive; initObjs turns only Ji1, Ji2 and Ji3 back
	/// on.
	/// </summary>
	private GameObject getObj(string nm){
		GameObject gt = TransformUtil.getChildByName (this.transform, nm).gameObject;
		gt.SetActive (false);
		return gt;
	}
	
	// 第一个动作开始 默认初是
	void statAction0(){
		// First step: wait 2 seconds from now before step 1.
		waitTime = 2;
		curretTime = Time.time;
		showType = 0;
		isWait = true;
		Ji1.transform.Find ("Ji001").gameObject.SetActive(true);
		Ji1.transform.Find ("Ji002").gameObject.SetActive(false);
		Ji2.transform.Find ("Ji2001").gameObject.SetActive(true);
		Ji2.transform.Find ("Ji2002").gameObject.SetActive(false);
		Ji3.transform.Find ("Ji3001").gameObject.SetActive(true);
		Ji3.transform.Find ("Ji3002").gameObject.SetActive(false);
		// This object is activated with its animator speed set to 0, holding it still until
		// startAction1 sets the speed to 1.
		JiWoAndJiDan.SetActive (true);
		((Animator)JiWoAndJiDan.GetComponent ("Animator")).speed = 0;
		
	}
	
	private void startAction1(){
		waitTime = 0.5f;
		((Animator)JiWoAndJiDan.GetComponent ("Animator")).speed = 1;
		Ji1.transform.Find ("GTH").gameObject.SetActive(true);
	}
	
	private void startAction2(){
		waitTime = 1;
		((Animator)Ji1.transform.Find ("Ji001").GetComponent("Animator")).speed = 1;
		((Animator)Ji2.transform.Find ("Ji2001").GetComponent("Animator")).speed = 1;
		((Animator)Ji3.transform.Find ("Ji3001").GetComponent("Animator")).speed = 1;
	}
	
	private void startAction3(){
		Ji2.transform.Find ("GTH").gameObject.SetActive(true);
		Ji3.transform.Find ("GTH").gameObject.SetActive(true);
		JiWoAndJiDan001.SetActive(true);
		JiWoAndJiDan.SetActive(false);
	}
	
	/// <summary>
	/// Receives the name of an animated object that finished: "XianLieKai" resumes the timed
	/// sequence, and "PlayAOption" hides the prompt and tells the parent to show its buttons.
	/// </summary>
	public void onEggENd(string gName){
		print (gName);
		switch(gName){
		case "XianLieKai":
			onShowFly();
			break;
		case "PlayAOption":
			PlayAOption.SetActive(false);
			transform.parent.SendMessage("showBtn");
			break;
		}
	}
	
	private void onShowFly(){
		JiWoAndJiDan002.SetActive(true);
		JiWoAndJiDan001.SetActive(false);
		Ji3.transform.Find ("GTH").gameObject.SetActive(false);
		Ji1.transform.Find ("Ji001").gameObject.SetActive(false);
		Ji1.transform.Find ("Ji002").gameObject.SetActive(true);
		Ji2.transform.Find ("Ji2001").gameObject.SetActive(false);
		Ji2.transform.Find ("Ji2002").gameObject.SetActive(true);
		Ji3.transform.Find ("Ji3001").gameObject.SetActive(false);
		Ji3.transform.Find ("Ji3002").gameObject.SetActive(true);
		
		// Re-arms the timer after step 3 had stopped it, so step 4 runs 1 second later.
		isWait = true;
		curretTime = Time.time;
		waitTime = 1;
	}
	
	private void startAction4(){
		Ji1.transform.Find ("GTH").gameObject.SetActive(true);
		Ji2.transform.Find ("GTH").gameObject.SetActive(true);
		((Animator)Ji1.transform.Find ("Ji002").GetComponent("Animator")).Play("Ji003", -1, 0);
		((Animator)Ji2.transform.Find ("Ji2002").GetComponent("Animator")).Play("Ji2-003", -1, 0);
		((Animator)Ji3.transform.Find ("Ji3002").GetComponent("Animator")).Play("Ji3-003", -1, 0);
		JiDanChaoRenzz.SetActive (true);
		JiDanJunZi.SetActive (true);

		// Re-arms for one more second, after which step 5 runs.
		isWait = true;
		curretTime = Time.time;
		waitTime = 1;
	}
	
	private void startAction5(){
		SoundEffctManager.instance.playEffectSound (41);
		PlayAOption.SetActive (true);
	}
	
	void Update () {
		// With the waits set above, step 1 runs after 2 s, step 2 after 0.5 s more, and step 3
		// after 1 s more; each later step follows onShowFly or the previous arm.
		if (isWait && Time.time - curretTime > waitTime) {
			// Disarmed before the step runs, so only steps that set isWait again keep the chain
			// going; after step 5 it stays off.
			isWait = false;
			showAction();
		} 
	}
	
	private void showAction(){
		// Restarts the clock so the next wait counts from this step, not from the previous one.
		curretTime = Time.time;
		showType ++;
		switch (showType) {
		case 1:
			isWait = true;
			startAction1();
			break;
		case 2:
			isWait = true;
			startAction2();
			break;
		case 3:
			// Step 3 stops the timer; the sequence continues only through onEggENd.
			isWait = false;
			startAction3();
			break;
		case 4:
			startAction4();
			break;
		case 5:
			startAction5(); //1秒 开始框
			break;
		case 6:
			SoundManager.instance.changeBackSound("SoundMain");
			break;
		}
	}
}
