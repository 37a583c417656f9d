/*
 * Marks the player invincible through a setInvicible message, follows the player each frame and
 * clears the flag in stopBuffer. After 8 s of unpaused time it plays the InvincibleEnd animation
 * and flashes the skill icon at speed 3 for a last 3 s, then removes itself.
 */
using UnityEngine;

public class InincibleBuffer : Bufferbase {

	private float curretTime;
	private float totalTime=8;
	
	public override void startBuffer(){
		bufferType=BufferManager.BUFFER_TYPE.Invincible;
		base.startBuffer();
		curretTime=Time.time;	
		if(getPlayer()){
			getPlayer().SendMessage("setInvicible",true);
			(getPlayer().GetComponent("EggController") as EggController).xDirectionFix=1;
		}
		setPosition();
		SoundEffctManager.instance.playEffectSound(22);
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
			if(totalTime==8){
				curretTime=Time.time;
				totalTime=3;
				totalPauseTime=0;
				// Expects the end animation's Animator on the first child.
				Animator anim=transform.GetChild(0).GetComponent("Animator") as Animator;
				anim.Play("InvincibleEnd",-1,0.0f);
				showIcoAnimation(3);
			}else{
				hideIcoAnimation();
				clear();
			}
		}
	}

	public override void stopBuffer(){
		if(getPlayer()){
			getPlayer().SendMessage("setInvicible",false);
		}
		base.stopBuffer();
	}

	private void setPosition(){
		if(getPlayer()==null){
			return ;
		}
		transform.position=getPlayer().transform.position;
	}
}
