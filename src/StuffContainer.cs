/*
 * Builds level content in horizontal bands 400 units tall. On start it picks a random
 * showItemIndex and fills enough bands to cover the screen. It places the player on the first
 * capture made, pauses the game, and 0.5 s later shows the backdrop and tells WindowManager that
 * setup is over. Whenever GameConfig.isUpdateScreen is set, it recomputes the band at the camera
 * bottom, destroys the bands below it, adds missing ones, and rechecks the captures in the last
 * three containers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
public class StuffContainer : MonoBehaviour {
	public GameObject captureContainerPre;
	public GameObject playerPre;
	private GameObject playerInstance;
	private GameObject standCapture;
	public ArrayList containers = new ArrayList();
	/// <summary>
	/// Band index at the camera bottom; band n covers y from 400n to 400(n+1).
	/// </summary>
	private int currentShowIndex;
	/// <summary>
	/// 0 before setup, 1 while waiting the 0.5 s delay, 2 once the window is notified.
	/// </summary>
	private int initIndex;
	private float initCurrentTime;
	/// <summary>
	/// Number of bands kept alive; it is computed once, on first use.
	/// </summary>
	private int total;
	// Use this for initialization
	void Start () {
		WindowCount.instance.isFirst = true;
		GameConfig.levelTopY = 0;
		LevelDataClip[] clips = ScenceData.instance.getLeveldata (ScenceData.instance.currentLevelIndex).getAllClips();
		ScenceData.instance.showItemIndex = Random.Range(0,clips.Length);
		initItems ();
	}

	void Update () {
		// Runs once: the first frame at least 0.5 s after initItems moves initIndex to 2.
		if (initIndex == 1 && Time.time - initCurrentTime >0.5f) {
			initIndex = 2;
			MainPopUpSys.instance.showBack (100);
			WindowManager.WinManager.onWinInitOver ();
		}
		if (GameConfig.isUpdateScreen) {
			// The flag is cleared first, so each request triggers a single refresh.
			GameConfig.isUpdateScreen = false;
			onShowEnd ();
			checkUpdateShow ();
		}
	}
	void initItems(){
		checkAddStuff (true);
		// Content must be added first, because the start pass is what supplies standCapture.
		addPlayer ();
		GameConfig.gameStatu = GameStatuEnum.GAME_PAUSE;
		initCurrentTime = Time.time;
		initIndex = 1;
	}
	void addPlayer(){
		// No player is created if the start bands produced no capture object.
		if (standCapture != null) {
			playerInstance = Instantiate (playerPre) as GameObject;
			playerInstance.transform.parent = transform.parent.Find ("4player");
			EggController egg = playerInstance.GetComponent ("EggController") as EggController;
			egg.initInfo ();
			egg.standOnCapture (standCapture.transform, 0);
			// The player's x is forced to 300 after it is placed on the capture.
			playerInstance.transform.position = new Vector3 (300, playerInstance.transform.position.y, playerInstance.transform.position.z);
			egg.captureContainer = this.gameObject;
			// Cleared so a later addPlayer call does not reuse the same capture.
			standCapture = null;
		}
	}

	public void onShowEnd(){
		// Example: camera y 1000 and orthographicSize 500 put the bottom at 500, giving band 1. A
		// bottom of -100 gives band -1.
		currentShowIndex = (int)(Mathf.Floor((Camera.main.transform.position.y - Camera.main.orthographicSize)/400));
		checkAddStuff (false);
	}
	//更新类容容器，并检查以显示对应的内容
	void checkAddStuff(bool isStart){
		if (total == 0) {
			// Example: screenHeight 1000 stops the loop at 3 (1200 >= 1000), and the extra
			// increment makes 4. A screenHeight of 0 or less gives 1.
			while (total * 400 < GameConfig.screenHeight) {
				total ++;
			}total ++;
		}
		// Old bands are removed before new ones are added, so the lookup below sees only the
		// surviving bands.
		clearOldStuff ();
		for (int i = 0; i < total; i++) {
			int sindex = currentShowIndex + i;
			if (!isHasCtr (sindex)) {
				addCtrByIndex (sindex,isStart);
			}
		}
	}
	//去除小于最顶端部分的部分
	void clearOldStuff(){
		for (int i = 0; i < containers.Count; i++) {
			GameObject cobj = containers [i] as GameObject;
			CaptureCo cco = cobj.GetComponent ("CaptureCo") as CaptureCo;
			// Only bands below the current bottom band are dropped.
			if (cco.showIndex - currentShowIndex < 0) {
				containers.Remove (cobj);
				Destroy (cobj);
				// Steps back because Remove shifts the next container into slot i.
				i--;
			}
		}
	}

	bool isHasCtr(int idx){
		for (int i = 0; i < containers.Count; i++) {
			GameObject cobj = containers [i] as GameObject;
			CaptureCo cco = cobj.GetComponent ("CaptureCo") as CaptureCo;
			if (cco.showIndex == idx) {
				return true;
			}
		}
		return false;
	}
	//加入容器，生成容器确定父类，指定内容
	void addCtrByIndex(int showIndex,bool isStart){
		LevelDataClip[] clip = ScenceData.instance.getLeveldata(ScenceData.instance.currentLevelIndex).getAllClips();
		foreach(LevelDataClip cclip in clip){
			// Null entries are skipped. Several clips with the same index each get their own
			// container.
			if (cclip !=null &&  cclip.indx == showIndex) {
				GameObject pre = Instantiate (captureContainerPre) as GameObject;
				containers.Add (pre);
				pre.transform.parent = this.transform;
				pre.transform.localScale = new Vector3 (1, 1, 1);
				pre.transform.localPosition = Vector3.zero;
				CaptureCo cco = pre.GetComponent ("CaptureCo") as CaptureCo;
				GameObject tempo = cco.addStuff (cclip);
				// Only the first capture made during the start pass becomes the player's starting
				// platform.
				if (isStart && standCapture == null) {
					standCapture = tempo;
				}
			}
		}
	}
	//用以控制从屏幕外出回来内容更新
	public void checkUpdateShow(){
		for(int i =0;i<containers.Count;i++){
			// Only the last three entries are checked, in the order they were added, or all
			// entries if there are fewer than three.
			if (i >= containers.Count - 3) {
				GameObject cobj = containers [i] as GameObject;
				foreach (Transform tran in cobj.transform) {
					foreach (Transform chiTran in tran) {
						BaseCapture bb = chiTran.GetComponent ("BaseCapture") as BaseCapture;
						// Each container's grandchildren must carry a BaseCapture component.
						bb.checkInscence ();
					}
				}
			}
		}
	}

	public void addStuffTopItem(ItemData idata){
		// Items with y above -80 are ignored: y -50 returns here, while -100 is created.
		if (idata.y > -80) {
			return;
		}
		GameObject obj = getObject (idata.subType,idata.itemSub);
		BaseCapture bbb = obj.GetComponent ("BaseCapture") as BaseCapture;
		bbb.initParams (idata);
	}
	GameObject getObject(string type,string itemSub){
		// The object is created from the prefab FloorData returns for the type and parented to
		// this container.
		GameObject pre = FloorData.instance.getObjByname (type);
		GameObject obj = Instantiate (pre) as GameObject;
		obj.transform.parent = this.transform;
		return obj;
	}
}
