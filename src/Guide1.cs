/*
 * Tutorial window. On Start it centres on the camera, shows one guide page, wires btnGo to onNext
 * and draws its art from the current scene's tip texture. Each onNext click advances a page until
 * the level's page limit is reached, or after one page when showTpye is 0, and then closes by
 * opening the shop or the countdown.
 */
using UnityEngine;

public class Guide1 : WindowBase {
	private  GameObject ctr;
	int showIndex=0;
	int showTpye=0;
	// Use this for initialization
	void Start () {
		
		this.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0);
		ctr= TransformUtil.getChildByName(this.transform,"ctr").gameObject;
		
		showGuide();
		addBtn("btnGo","onNext");
		initViews();
		SoundEffctManager.instance.playEffectSound(15);
	}
	private void initViews(){
		Texture2D img=IMGData.instance.getTexture("scences/scence"+(ScenceData.instance.currentScenceIndex+1)+"/tip");
		initRenderer("bk",img,new Rect(11,13,475,621),new Vector2(0.5f,0.5f));
		initRenderer("go",img,new Rect(10,674,131,122),new Vector2(0.5f,0.5f));
	}
	public void showFix(int idx,int st){
		// Converts a 1-based page to 0-based: idx 3 gives page 2, while idx 0 or less keeps the
		// current page.
		idx--;
		if(idx>=0){
			showIndex=idx;
		}
		showTpye=st;
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void onNext(){
		showIndex++;
		SoundEffctManager.instance.playEffectSound(15);
		if(showIndex<getMaxIdx()&&showTpye==1){
			showGuide();
		}else{
			hideGuide();
		}
	}
	private int getMaxIdx(){
		int idx=4;
		// Levels up to 1 allow one page, level 2 two, level 3 three, and all later levels four.
		if(ScenceData.instance.currentLevelIndex<=1){
			idx=1;
		}else if(ScenceData.instance.currentLevelIndex<=2){
			idx=2;
		}else if(ScenceData.instance.currentLevelIndex<=3){
			idx=3;
		}else if(ScenceData.instance.currentLevelIndex<=4){
			idx=4;
		}
		return idx;
	}
	private void showGuide(){
		MainPopUpSys.instance.showBack(200);
		for(int i=0;i<4;i++){
			bool isShow= showIndex==i;
			TransformUtil.getChildByName(this.transform,"guide_"+i).gameObject.SetActive(isShow);
		}
	}

	private void hideGuide(){
		iTween.Stop();
		WindowGuide.instance.clearGuide();
		if(showTpye==0 && !PlayerPerfsData.getSkillLock()){
			Transform fb= TransformUtil.getChildByName(this.transform.parent.parent,"windowShop") ;
			(fb.gameObject.GetComponent("WindowShop") as WindowShop).open();
		}else{
			MainPopUpSys.instance.hideBack();
			WindowCount.instance.showCount(true);
		}
		
	}
}
