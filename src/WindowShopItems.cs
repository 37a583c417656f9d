/*
 * Builds the shop's 3×3 grid of item buttons from a prefab, once, and enables or disables them by
 * the skill lock. A click stores the item index, taken from the button's name, in
 * WindowBuy.showIndex and asks the ancestors to open the buy dialog.
 */
using UnityEngine;

public class WindowShopItems : WindowBase {
	
	public GameObject itemPre;
	// Use this for initialization
	void Start () {
		
		initBtns ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void initBtns(){
		// checkBtns may run before Start, so whichever comes first builds the grid and the other
		// returns here.
		if (btnArr.Count > 0) {
			return;
		}
		// Maps each grid slot to the item it shows, e.g. the top-left slot shows item 6.
		int[] shopIdx = new int[]{6,8,7,3,4,1,2,5,0};
		for(int i = 0; i < 9; i ++){
			int _num = shopIdx[i];
			// Slots run left to right and top to bottom, 140 apart across and 150 apart down: i 0
			// sits at (-140, 130), i 4 at (0, -20) and i 8 at (140, -170).
			float cx = (i % 3 - 1) * 140;
			float cy =  (1 - Mathf.FloorToInt(i/3)) * 150 - 20;
			addBtn1(new Vector3(cx,cy,0),"onClick",_num);
		}
	}
	
	protected void addBtn1(Vector3 ps, string funcName,int idx){
		GameObject _btnGO = Object.Instantiate (itemPre) as GameObject;	
		// The item index is stored as the name, which the click handler later parses back.
		_btnGO.name = idx.ToString ();
		_btnGO.transform.parent = transform;
		_btnGO.transform.localPosition = ps;
		_btnGO.transform.localScale = new Vector3 (0.9f,0.9f,1);
		ButtonShopItem _btnBean = (ButtonShopItem)_btnGO.GetComponent ("ButtonShopItem");
		_btnBean.eventReceiver = gameObject;
		_btnBean.callWhenFinished = funcName;
		_btnBean.initButton ();
		
		btnArr.Add (_btnGO);
	}
	
	public void checkBtns(){
		initBtns ();
	    // A skill lock disables every item.
	    bool isCanBuy = !PlayerPerfsData.getSkillLock();
		
		foreach (GameObject go in btnArr) {
			ButtonShopItem bsi = (ButtonShopItem)go.GetComponent ("ButtonShopItem");
			bsi.btnEnable = isCanBuy;
		}
	}
	
	//购买窗口打开
	public void onClick(string idx){
		// idx is the clicked button's name, e.g. "6" for the top-left slot.
		WindowBuy.showIndex = int.Parse (idx);
		gameObject.SendMessageUpwards ("showBuy");	
		enableBtns (false);
	}
	
}
