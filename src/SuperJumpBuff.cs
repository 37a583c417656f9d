/*
 * Raises CharactorDATA.speedNum to 1.226 times its value while running and restores the saved
 * value in stopBuffer. It follows the player, flashes the icon after 8 s of unpaused time and ends
 * 3 s later.
 */
using UnityEngine;

public class SuperJumpBuff : Bufferbase {

	private float curretTime;
	private float totalTime=8;
	private GameObject playerObj;
	private float orgSpeed;
	
	public override void startBuffer(){
		bufferType=BufferManager.BUFFER_TYPE.SuperJump;
		base.startBuffer();
		curretTime=Time.time;	
		playerObj=getPlayer();
		setPosition();

		orgSpeed=CharactorDATA.speedNum;
		// For example, 100 becomes 122.6.
		CharactorDATA.speedNum*=1.226f;

		SoundEffctManager.instance.playEffectSound(38);
		
	}
	
	protected override void Update () {
		base.Update();
		
		if(GameConfig.gameStatu!=GameStatuEnum.GAME_PLAY){
				return ;
		}
		if(getPlayer()==null){
			this.clear();
			return ;
		}
		if(!isAlive){
			return;
		}
		setPosition();
		if(Time.time-curretTime-totalPauseTime>totalTime){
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
		CharactorDATA.speedNum=orgSpeed;
	}

	private void setPosition(){
		// playerObj is captured once in startBuffer.
		transform.position=playerObj.transform.position;
	}
}
