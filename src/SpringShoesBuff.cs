/*
 * Gives the player spring shoes for 10 s of unpaused time. It sets isSpring, launches a standing
 * player upward at 1.5 times speedNum, and each frame steers by tilt and follows the player.
 * stopBuffer clears isSpring.
 */
using UnityEngine;

public class SpringShoesBuff : Bufferbase {

	private float curretTime;
	private float totalTime=10;
	
	private float xSpeed;
	
	private Animator anima;
	
	/// <summary>
	/// True while the player is not rising; the landing animation plays once on each change from
	/// rising to not rising.
	/// </summary>
	private bool isdown=true;
	
	public override void startBuffer(){
		bufferType=BufferManager.BUFFER_TYPE.SpringShoes;
		base.startBuffer();
		curretTime=Time.time;
		
		if(getPlayer()){
			
			EggController egg=getPlayer().GetComponent("EggController") as EggController;	
			egg.isSpring=true;
			if(egg.moveStatu==EggController.STATUE_STAND){
				float speed=CharactorDATA.speedNum*1.5f;	
				egg.onMove(speed,Mathf.PI/2,false);
				// A launched player is rising, so the first fall triggers the animation.
				this.isdown=false;
			}
		}
		
		setPosition();
	}
	
	private void setXspeed(){
		float acceli=Input.acceleration.x;		
		this.xSpeed=acceli*1200;
		EggController egg=getPlayer().GetComponent("EggController") as EggController;	
		// Tilt sets horizontal speed through horizontalSpeed every frame.
		egg.horizontalSpeed=xSpeed;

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
		setXspeed();
		if(Time.time-curretTime-totalPauseTime>totalTime){
			this.clear();
		}
	}
	
	
	public override void stopBuffer(){
		hideIcoAnimation();
		GameObject player=getPlayer();
		if(player){
			EggController egg=player.GetComponent("EggController") as EggController;
			egg.isSpring=false;
		
		}
		
		base.stopBuffer();
	}
	
	private void setPosition(){
		GameObject obj=getPlayer();
		if(obj){
			this.transform.position=obj.transform.position;
			EggController egg=getPlayer().GetComponent("EggController") as EggController;	
			if(egg.uptype>0){
				this.isdown=false;
				
			}else{
				if(!isdown){
					isdown=true;
					if(anima==null)
						anima=transform.Find("animation").GetComponent("Animator") as Animator;
					anima.Play("anima",-1,0.0f);
				}
			}
		}
	}
}
