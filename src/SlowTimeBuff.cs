/*
 * Slows the game by setting GameConfig.gamespeed from 1 to 0.3 and broadcasting setAnimationSpeed
 * to the 2stuff objects; stopBuffer undoes both. A scaling overlay grows from 0 to 1.4 at start
 * and then hides. After 18 s of unpaused time the skill icon flashes for 3 s, then the overlay
 * shrinks back to 0 and the buff removes itself. ctr follows the player while the root follows the
 * camera.
 */
using UnityEngine;

public class SlowTimeBuff : Bufferbase {

	private float downScale=0;
	private float targetScale=1;
	private float direction=1;
	private float totalTime=18;
	
	private GameObject bk;
	private GameObject ctr;
	
	/// <summary>
	/// Set to 1 while growing or running, and to -1 once the closing shrink starts; it picks
	/// initMOV's direction and what updateMovie does on reaching its target.
	/// </summary>
	private int showType;
	private float curretTime;

	private bool isShowMov=true;

	public override void startBuffer(){
		showType=1;
		bufferType=BufferManager.BUFFER_TYPE.SlowTime;
		base.startBuffer();
		bk=transform.Find("down").gameObject;
		ctr=transform.Find("ctr").gameObject;
		ctr.SetActive(false);
		initMOV();
		// Speed changes only from exactly 1, and stopBuffer restores it only from exactly 0.3, so
		// a different speed set elsewhere is left alone.
		if(GameConfig.gamespeed==1f){
			GameConfig.gamespeed=0.3f;
		}
		curretTime=Time.time;
		sendMessage();

		setPosition();
		SoundEffctManager.instance.playEffectSound(28);
		SoundEffctManager.instance.playEffectSound(36);
		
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
			if(totalTime==18){
				totalPauseTime=0;
				curretTime=Time.time;
				totalTime=3;
				showIcoAnimation(3);
			}else if(showType==1){
				SoundEffctManager.instance.playEffectSound(29);
				showType=-1;
				showMOV();
				initMOV();
			}
		}
	}

	private void updateMovie(){
		if(!isShowMov){
			return;
		}
		// At 3 units per second, going from 0 to 1.4 takes about 0.47 s.
		float addSpeed=3*Time.deltaTime*direction;
		downScale+=addSpeed;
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
		if(GameConfig.gamespeed==0.3f){
			GameConfig.gamespeed=1f;
		}
		sendMessage();
		hideIcoAnimation();
		base.stopBuffer();
	}

	private void setPosition(){
		GameObject obj=getPlayer();
		if(obj==null){
			return;
		}
		transform.position=new Vector3(Camera.main.transform.position.x,Camera.main.transform.position.y,0);
		ctr.transform.position=obj.transform.position;
		ctr.transform.localScale=obj.transform.localScale;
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

		obj.BroadcastMessage("setAnimationSpeed");
		
	}
}
