/*
 * Stops the game by setting GameConfig.gamespeed to 0 and broadcasting freeze and
 * setAnimationSpeed to the 2stuff objects; stopBuffer sets the speed to 1 and broadcasts again.
 * The overlay grows from 0 to 1.4 and hides. After 10 s of unpaused time the icon flashes for 3 s.
 * The overlay then shrinks while unfreeze is broadcast, and the buff removes itself at scale 0.
 */
using UnityEngine;

public class StopTimeBuff : Bufferbase {
	
	
	private float downScale=0;
	private float targetScale=1;
	private float direction=1;
	private float totalTime=10;
	
	private GameObject bk;
	private int showType;
	private float curretTime;

	private bool isShowMov=true;

	public override void startBuffer(){
		showType=1;
		bufferType=BufferManager.BUFFER_TYPE.StopTime;
		base.startBuffer();
		bk=transform.Find("down").gameObject;
		initMOV();
		// Unlike SlowTimeBuff, speed is set and restored without checking its old value.
		GameConfig.gamespeed=0;
		curretTime=Time.time;
		sendMessage();

		setPosition();
		SoundEffctManager.instance.playEffectSound(28);
		SoundEffctManager.instance.playEffectSound(30);
	}
	
	private void initMOV(){
		if(showType==1){
			downScale=0;
			targetScale=1.4f;
			direction=1;
		}else{
			downScale=1.4f;
			targetScale=0;
			direction=-1;
		}
		bk.transform.localScale=new Vector3(downScale,downScale,1);

	}
	
	protected override void Update () {
		base.Update();
		if(GameConfig.gameStatu!=GameStatuEnum.GAME_PLAY){
				return ;
		}
		if(!isAlive){
			return;
		}
		setPosition();
		updateMovie();
		if(Time.time-curretTime-totalPauseTime>totalTime){
			if(totalTime==10){
				totalPauseTime=0;
				curretTime=Time.time;
				totalTime=3;
				showIcoAnimation(3);
			}else if(showType==1){
				showType=-1;
				SoundEffctManager.instance.playEffectSound(29);
				showMOV();
				initMOV();
			}
		}
	}
	
	private void updateMovie(){
		if(!isShowMov){
			return;
		}
		float addSpeed=3*Time.deltaTime*direction;
		downScale+=addSpeed;
		// The broadcast value follows the overlay each frame: scale 0.7 sends 350.
		sendMessage();
				
		bk.transform.localScale=new Vector3(downScale,downScale,1);
		
		if((downScale>targetScale && direction>0 )||(downScale<targetScale && direction<0)){
			if(showType==1){
				hideMOV();
			}else{
				clear();
			}
		}
	}
	
	public override void stopBuffer(){
		hideIcoAnimation();
		GameConfig.gamespeed=1;
		sendMessage();
		base.stopBuffer();
	}
	
	private void setPosition(){
		GameObject obj=getPlayer();
		if(obj==null){
			return;
		}
		transform.position=new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,0);
	}
	

	private void hideMOV(){
		isShowMov=false;
		TransformUtil.getChildByName(transform,"rota").gameObject.SetActive(false);
		TransformUtil.getChildByName(transform,"up").gameObject.SetActive(false);
		TransformUtil.getChildByName(transform,"down").gameObject.SetActive(false);
		
	}
	
	private void showMOV(){
		isShowMov=true;
		
		TransformUtil.getChildByName(transform,"rota").gameObject.SetActive(true);
		TransformUtil.getChildByName(transform,"up").gameObject.SetActive(true);
		TransformUtil.getChildByName(transform,"down").gameObject.SetActive(true);			
	}
	private void sendMessage(){
		GameObject obj=GameObject.Find("2stuff");

		// showType picks the message: freeze while growing, unfreeze after the closing shrink
		// begins.
		if(showType==1){
			obj.BroadcastMessage("freeze",downScale*500);
		}else{
			obj.BroadcastMessage("unfreeze",downScale*500);
		}
		
		obj.BroadcastMessage("setAnimationSpeed");
		
	}

}
