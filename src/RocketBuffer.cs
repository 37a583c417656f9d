/*
 * Carries the player upward. startBuffer freezes and hides the player and pauses ContainerMove
 * rendering. Each frame moves this object up with rising speed and sideways by device tilt, pins
 * the player to it and scrolls the screen. It runs for a climb distance rather than a time, and
 * when it ends it resets the scene and relaunches the player upward.
 */
using UnityEngine;

public class RocketBuffer : Bufferbase {

	
	private float ySpeed=50;
	private float xSpeed=0;
	private float addSpeed=300;
	private float maxSpeed=300;
	/// <summary>
	/// Remaining climb distance; each frame's y step is taken from it.
	/// </summary>
	private float maxLeng=1500;
	private GameObject _playerObj;
	
	private float cuurrentSoundTime;

	private bool isLast;

	public override void startBuffer()
	{
		bufferType=BufferManager.BUFFER_TYPE.Rokice;
		base.startBuffer();
		_playerObj=getPlayer();
		if(_playerObj==null){
			return;
		}
		_playerObj.SendMessage("freezeEgg");
		this.transform.position=_playerObj.transform.position;

		_playerObj.transform.eulerAngles=new Vector3(0,0,0);
		_playerObj.SetActive(false);

		ContainerMove.getInstance().pauseRend();
		SoundEffctManager.instance.playEffectSound(26);
		cuurrentSoundTime=Time.time;


	}
	
	protected override void Update () {
		// Only checkGameExt runs from the base, so no pause time or missing-player check is
		// tracked here.
		if(GameConfig.gameStatu != GameStatuEnum.GAME_PLAY){
			return ;
		}	
		base.checkGameExt();
		if(!this.isAlive){
			return;
		}
		if(Time.time-cuurrentSoundTime>3){
				cuurrentSoundTime=Time.time;
				SoundEffctManager.instance.playEffectSound(27);
		}
		
		setXspeed();
		Vector3 vc=this.transform.position;
		float addpos=ySpeed*Time.deltaTime;
		vc.y+=addpos;		
		if(GameConfig.levelTopY!=0){
			// Above levelTopY the rocket stops 20 units below the camera's top edge.
			if(vc.y>GameConfig.levelTopY && vc.y>Camera.main.transform.position.y+Camera.main.orthographicSize-20){
					vc.y=Camera.main.transform.position.y+Camera.main.orthographicSize-20;

				}
		}
	

		vc.x+=xSpeed*Time.deltaTime;
		
		Vector3 scale=transform.localScale;
		if(xSpeed > 10){
			scale.x=-1;
		}
		if(xSpeed < -10){
			scale.x=1;
		}
		transform.localScale=scale;
				
		if(vc.x < 80) {
			vc.x=80 ;
		}
		if(vc.x > 520 ){
			vc.x=520 ;
		}
		this.maxLeng-=addpos;

		this.transform.position=vc;		


		setEggPosition();
		// ySpeed climbs at 300 per second from 50 and reaches the 300 limit after about 0.83 s.
		if(ySpeed<maxSpeed){
			ySpeed+=addSpeed*Time.deltaTime;

		}
		checkScreen();

		checkEnd();
	}

	private void setXspeed(){
		float acceli=Input.acceleration.x;		
		// Tilt maps linearly: 0.5 gives 600 units per second.
		xSpeed=acceli*1200;

	}

	private void setEggPosition(){
		_playerObj.transform.position=this.transform.position;
	}

	private void checkEnd(){
		// The first drop below 300 starts the icon flash, and ending waits for a later frame below
		// 0.
		if(maxLeng< 300 && isLast==false){
			isLast=true;
			showIcoAnimation(3);
		}
		else if(maxLeng<0){
			hideIcoAnimation();
			
			SoundEffctManager.instance.stopSound(27);
			clear();
			resetScence();
		}
	}

	private void resetScence(){
		// Raises the stored character height to the rocket's, capped at levelTopY, and never
		// lowers it.
		if(this.transform.position.y>GameConfig.charactorYPosition){
			float resUp=this.transform.position.y;
			if(GameConfig.levelTopY!=0 && resUp>GameConfig.levelTopY) {
				resUp=GameConfig.levelTopY;
			}
			GameConfig.charactorYPosition=resUp;
		}
		EggController egg=_playerObj.GetComponent("EggController") as EggController;

		egg.onMove(CharactorDATA.speedNum,Mathf.PI/2,false);
		egg.isSpring=false;
		egg.uptype=1;
		egg.eggMovie.gotoAndPlay(MovieEgg.EggMOVEnum.air);
		_playerObj.SetActive(true);
		_playerObj.SendMessage("unFreezeEgg");
		egg.xDirectionFix=1;
		
		ContainerMove.getInstance().startRend();
	}

	private void checkScreen(){

		GameObject cra=Camera.main.gameObject;
		Vector3 pos=cra.transform.position;
		
		// Once the rocket is more than half a screen above the camera's bottom edge, the screen
		// moves so the rocket sits at half height, unless that passes levelTopY.
		if(this.transform.position.y-(pos.y-Camera.main.orthographicSize)>GameConfig.screenHeight/2)
		{
			pos.y=this.transform.position.y - GameConfig.screenHeight/2 +Camera.main.orthographicSize;
			if(GameConfig.levelTopY==0  || pos.y < GameConfig.levelTopY){
				ContainerMove.getInstance().setScreenPosition(pos.y);
			}
		}

	}
}
