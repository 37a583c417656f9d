/*
 * Follows the player at an offset and sets the player's xDirectionFix to -1 while running,
 * restoring 1 in stopBuffer. It lasts 5 s of unpaused time, then a further 2 s. addBuffer calls
 * reset to restart the 5 s phase when the buff is picked up again.
 */
using UnityEngine;

public class Deviel : Bufferbase {
	private float curretTime;
	private float totalTime=5;

	public override void startBuffer(){
		bufferType=BufferManager.BUFFER_TYPE.Deviel;
		base.startBuffer();
		
		sendMessage(-1);
		curretTime=Time.time;
		setPosition();
		SoundEffctManager.instance.playEffectSound(31);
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
		// Ending the first phase swaps the limit to 2, so the exact check against 5 marks which
		// phase is running.
		if(Time.time-curretTime-totalPauseTime>totalTime){
			if(totalTime==5){
				totalPauseTime=0;
				curretTime=Time.time;
				totalTime=2;
			}else{
				clear();
			}
		}
	}

	public override void stopBuffer(){
		sendMessage(1);
		base.stopBuffer();
	}

	private void setPosition(){
		GameObject obj=getPlayer();
		if(obj==null){
			return;
		}
		transform.position=new Vector3(obj.transform.position.x+20,obj.transform.position.y+32,0);
		transform.localScale=obj.transform.localScale;
	}


	private void sendMessage(int ty){
		GameObject obj=getPlayer();
		if(obj){
			EggController egg=obj.GetComponent("EggController") as EggController;
			egg.xDirectionFix=ty;
		}
	}

	public void reset(){
		totalPauseTime=0;
		curretTime=Time.time;
		totalTime=5;
	}

}
