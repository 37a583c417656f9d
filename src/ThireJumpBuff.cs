using UnityEngine;

/// <summary>
/// Triple jump: while it lasts the egg gets one more launch in the air (EggController.maxUpType 3
/// in place of 2).
/// </summary>
public class ThireJumpBuff : Bufferbase {

	private float curretTime;
	private float totalTime=8;
	private EggController egg;

	public override void startBuffer(){
		bufferType=BufferManager.BUFFER_TYPE.ThireJump;
		base.startBuffer();
		curretTime=Time.time;
		GameObject obj=getPlayer();
		if(obj!=null){
			egg=obj.GetComponent("EggController") as EggController;
			egg.maxUpType=3;
		}
		setPosition();
		SoundEffctManager.instance.playEffectSound(25);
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
		if(Time.time-curretTime-totalPauseTime>totalTime){
			// 8s active, then a 3s warning flash.
			if(totalTime==8){
				totalPauseTime=0;
				curretTime=Time.time;
				totalTime=3;
				showIcoAnimation(3);
			}else{
				clear();
			}
		}
	}

	public override void stopBuffer(){
		hideIcoAnimation();
		base.stopBuffer();
		if(egg!=null){
			egg.maxUpType=2;
		}
	}

	private void setPosition(){
		if(egg!=null){
			transform.position=egg.transform.position;
		}
	}
}
