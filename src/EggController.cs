/*
 * Drives the player egg: each frame Update picks a handler by move state (standing, rising or
 * falling) while the game is playing and the egg is not frozen. In the air, moveEgg applies
 * gravity, wind and damping, then clamps the egg at the side walls. Landing is found in two steps:
 * findDownCaptures collects the floors below the egg's bottom, and checkStand, after the next
 * move, looks for one that is now above it. Taps go through onClick, which charges a jump on the
 * ground or records an air jump. Every launch goes through onMove and setSpeeds, and falling to
 * the screen bottom bounces the egg up and costs a heart.
 */
using UnityEngine;
using System.Collections;
using System;

// 主角控制器
public class EggController : MonoBehaviour
{
	// 移动状态
	public const int STATUE_STAND = 0;
	public const int STATUE_UP = 1;
	public const int STATUE_DOWN = 2;
	/// <summary>
	/// Sets the sprite's z rotation from an angle in radians; mode 0 is used for launches from the
	/// ground, mode 1 in the air.
	/// </summary>
	private RotaUtil rotautil=new RotaUtil();
	protected int _moveStatu; // 移动状态
	public int moveStatu
	{
		get{
			return _moveStatu;
		}
	}
	private float xSpeed;
	private float ySpeed;
	
	public float bottomY;
	
	
	public GameObject captureContainer;
	public GameObject testPositionPre;
	private GameObject testInstance;
	
	public float upSpeed{
		get{
			return ySpeed;
		}
		set{
			ySpeed=value;
		}
	}
	public float horizontalSpeed{
		get{
			return xSpeed;
		}set{
			xSpeed=value;
		}
	}
	
	/// <summary>
	/// Holds floor transforms that were at or below the egg's bottom when findDownCaptures last
	/// ran; checkStand only tests these.
	/// </summary>
	System.Collections.ArrayList passCaptrues=new System.Collections.ArrayList();
	protected BaseCapture _standCapture;
	
	private float _movePreX;
	public float offSetY=4;
	
	
	private int eggUpType;
	
	/* 动画 **/
	protected MovieEgg anima;
	public MovieEgg eggMovie{
		get{
			return anima;
		}
	}
	
	/**极限边界值**/
	protected float maxEdg;
	protected float minEdg;
	
	
	//添加技能
	/**是否无敌**/
	public bool isInvicible;
	public void setInvicible(bool vl){
		isInvicible=vl;
	}
	//是否正在冰冻状态
	public bool _isFreeze;
	
	public int uptype{
		get{
			return eggUpType;
		}
		set{
			eggUpType=value;
		}
	}
	//金色弹簧条状态
	private bool _isSpring;
	public bool isSpring{
		get{return _isSpring;}
		// Raises the texture child by 16 units while the spring is active and puts it back to 0
		// when the spring ends.
		set{_isSpring=value;transform.Find("texture").localPosition=new Vector3(0,_isSpring?16:0,0);}
	}
	public bool isStick; // 沾水
	
	/// <summary>
	/// The tap marker is made a sibling of the egg, so that its world position can be compared with
	/// the egg's.
	/// </summary>
	void Start(){
		testInstance=Instantiate(testPositionPre) as GameObject;
		testInstance.transform.parent=transform.parent;
		testInstance.transform.position=Vector3.zero;
		
		maxEdg=CharactorDATA.maxX-GameConfig.edgWidth-25;
		minEdg=CharactorDATA.minX+GameConfig.edgWidth+25;
	}
	
	/// <summary>
	/// anima is assigned only here, and Update reads it through checkFaceMov, so this must run
	/// before the first Update.
	/// </summary>
	public void initInfo(){
		anima=transform.Find("texture").GetComponent("MovieEgg") as MovieEgg;

		offSetY=5;
		bottomY=23;
	}

	/**冰冻自身**/
	public void freezeEgg(){
		_isFreeze=true;
	}
	public void unFreezeEgg(){
		_isFreeze=false;
	}
	
	private float clickTime;
	/// <summary>
	/// clickTime tracks the last time the egg was not idle in play; after more than 10 s of
	/// standing idle, face1 plays once and clickTime becomes 0, so it cannot play again until the
	/// egg leaves the stand state.
	/// </summary>
	private void checkFaceMov(){
		if(GameConfig.gameStatu==GameStatuEnum.GAME_PLAY && anima.statue==MovieEgg.EggMOVEnum.stand){
			
			if(clickTime!=0 && Time.time-clickTime>10){
				clickTime=0;
				anima.gotoAndPlay(MovieEgg.EggMOVEnum.face1);
			}
		}else{
			clickTime=Time.time;
		}
	}
	/**马达**/
	public float moveYY;
	public float moveXX;

	/// <summary>
	/// Nothing moves unless the game status is GAME_PLAY and the egg is not frozen; frozen eggs
	/// keep their speeds until they are released.
	/// </summary>
	void Update () {
		checkFaceMov();
		
		if(GameConfig.gameStatu==GameStatuEnum.GAME_PLAY && !_isFreeze){
			switch(_moveStatu){
			case STATUE_STAND:
				// Eases the rotation back toward upright by 15/gameAvgFrame per frame, so at a 60
				// fps average it closes a quarter of the gap each frame.
				if(transform.eulerAngles.z!=0){
					Quaternion quat=Quaternion.identity;
					transform.rotation=Quaternion.Lerp(transform.rotation,quat,15/GameConfig.gameAvgFrame);
				}
				
				if(_isPress && anima.statue!=MovieEgg.EggMOVEnum.pre){
					_isPress=false;
				}
				
				
				// Standing with no capture under it, the egg starts to fall: onMove(0,0) zeroes
				// its speeds, gravity then makes ySpeed negative, and fixStatueOnMove sets
				// STATUE_DOWN.
				if(_standCapture==null){
					onMove(0,0,false);
				}
				
				checkOndown();
				break;
			case STATUE_UP:
				
				onUP();
				break;
				
			case STATUE_DOWN:
				onDown();
				break;
				
				
				
			}
		}
	}

	/**施加力**/
	private void onUP(){
		
		// The order matters: the egg moves first, then landing is tested against floors collected
		// on the previous frame, and only then is the list rebuilt for the next frame.
		moveEgg();
		if(checkStand()){
			return;
		}
		findDownCaptures();
		rotautil.rota(transform);
		checkPass();
		
	}
	private void onDown(){

		// The bottom check runs before moving, so an egg that bounces here skips the normal fall
		// step for this frame.
		if(checkOndown()){
			return;
		}
		
		moveEgg();
		if(checkStand()){
			return;
		}
		findDownCaptures();
		
		rotautil.rota(transform);
		// In step mode (eggMoveType 2), an air tap saved in _savePoint is only carried out once
		// the egg stops rising.
		if(ySpeed<=0 && GameConfig.eggMoveType==2&&_savePoint!=Vector3.zero){

			airJump();
		}
	}
	
	/**handle point**/
	private Vector3 _savePoint=Vector3.zero;
	
	/**switch left or right when dik right or left dir
	 * x>0 is left;
	 * x<0 is right;
	 * **/
	private void scaleXSide(){
		// The scale's x sign follows the horizontal speed: positive xSpeed gives a negative scale,
		// and zero keeps a positive one.
		int directionNum=1;
		if(xSpeed>0){
			directionNum=-1;
		}
		Vector3 targetVec=transform.localScale;
		targetVec.x=directionNum*Mathf.Abs(targetVec.x);

			
		transform.localScale=targetVec;
	}
	
	/**得到的达到移动**/
	private void moveEgg(){
		/** xxxxxxxxxxx增加方向xxxxxxxxx**/
		scaleXSide();
		/**上下移动 */
		Vector3 toPosition=transform.position;
		// With the default gravity of 2000 and a 60 fps frame (dt about 0.0167), ySpeed drops by
		// about 33 each frame.
		ySpeed-=GameConfig.gravity * Time.deltaTime;
		/**空气速度**/
		
		if(Mathf.Abs(xSpeed)<600){
			// Wind is added only while |xSpeed| is below 600, so wind alone cannot push the egg
			// past that speed.
			xSpeed += GameConfig.windNum * Time.deltaTime;
		}
		
		if(Mathf.Abs(xSpeed)>3){
			// Damping is applied per frame, not per second: at 60 fps, a speed of 500 falls to
			// about 149 in one second.
			xSpeed=xSpeed*0.98f;
		}
		
		
		
		_movePreX=toPosition.x;
		moveYY = ySpeed * Time.deltaTime;
		toPosition.y += moveYY;
		
		moveXX = xSpeed * Time.deltaTime;
		toPosition.x +=moveXX;
		
		transform.position=toPosition;
		
		/**检测边界**/
		checkEdg();
	}
	
	/**检测左边界**/
	public bool checkedgLeft(float maxLeft,float deep,bool addspeed){
		// Only positions up to deep units past the wall are clamped. The egg is snapped back to
		// the wall, its horizontal speed is turned to point inward, and it is launched upward
		// unless the spring is active.
		if(transform.position.x<maxLeft){
			if(transform.position.x>maxLeft-deep){
				Vector3 tvec=transform.position;
				tvec.x=maxLeft;
				transform.position=tvec;
				
				if(isSpring){
					return true;
				}
				
				if(xSpeed<0){
					horizontalSpeed=-xSpeed;
				}
				
				/**无风*/
				checkWin();
				if(!checkWin() && addspeed){
					
					ySpeed=CharactorDATA.crushNum;
				}
				float resultAgl=Mathf.Atan2(ySpeed,xSpeed);
				rotautil.onChange2(resultAgl,transform,1);
				_moveStatu=STATUE_UP;
				
				SoundEffctManager.instance.playEffectSound(6);
				
				createEffect(0,0,0,transform.position.x-bottomY-5,transform.position.y,EffectManager.EFFECT_TYPE.Left);

				/**切断关系**/
				clearStandCapture();
				
				return true;
			}
		}
		return false;
	}

	public bool checkedgRight(float maxRight,float deep,bool addspeed){
		
		if(transform.position.x>maxRight){
			if(transform.position.x<maxRight+deep){
				Vector3 tvec=transform.position;
				tvec.x=maxRight;
				transform.position=tvec;
				
				if(isSpring){
					return true;
				}
				
				if(xSpeed>0){
					horizontalSpeed=-xSpeed;
				}
				/**无风*/
				if(!checkWin() && addspeed){

					ySpeed=CharactorDATA.crushNum;
				}
				float resultAgl=Mathf.Atan2(ySpeed,xSpeed);
				rotautil.onChange2(resultAgl,transform,1);
				_moveStatu=STATUE_UP;
				
				SoundEffctManager.instance.playEffectSound(6);
				
				createEffect(0,0,0,transform.position.x+bottomY+5,transform.position.y,EffectManager.EFFECT_TYPE.Right);

				/**切断关系**/
				clearStandCapture();
				
				return true;
			}
		}
		return false;
	}

	public void checkEdg(){
		// Both walls use a depth of 600 and apply the crush speed, so hitting a wall always
		// switches the egg to STATUE_UP.
		checkedgRight(maxEdg,600,true);
		checkedgLeft(minEdg,600,true);
	}
	
	
	
	private bool checkWin(){
		// A horizontal speed no larger than ten frames of wind is set to exactly that limit, with
		// the same sign, and counts as wind-driven. For example, windNum 30 at dt 0.0167 gives a
		// limit of about 5. A speed of exactly 0 never counts.
		float windLimit=Mathf.Abs(GameConfig.windNum * Time.deltaTime*10);
		if(Mathf.Abs(xSpeed)<=windLimit  && xSpeed!=0){
			horizontalSpeed=windLimit*xSpeed/Mathf.Abs(xSpeed);
			return true;
		}
		return false;
	}
	
	/** 检测no-站立的格子 */
	private void checkPass(){
		if(ySpeed<0){
			_moveStatu=STATUE_DOWN;
		}
	}
	/**通过捕捉当前OBJECT，找出下面的格子**/
	private void findDownCaptures(){
		// Walks every child of captureContainer, then the children of its "floor" child; each
		// child of the container must have a "floor" child.
		passCaptrues.Clear();
		foreach ( Transform tf in captureContainer.transform ){
			Transform captureTF=tf.Find("floor");
			foreach ( Transform ontf in captureTF ){

				float floorY=ontf.transform.position.y;
				// A floor counts when its y is at or below the egg's bottom (position y minus
				// bottomY).
				if(floorY<=transform.position.y-bottomY){
					passCaptrues.Add(ontf);
				}
				
			}
		}
	}
	
	/**检查是否踩在格子上了，在这里处理声音，特效等**/
	private bool checkStand(){
		foreach( Transform tf in passCaptrues ){
			if(tf!=null){
				BaseCapture bcs=tf.GetComponent("BaseCapture") as BaseCapture;
				float pc=10;
				if(bcs.isAlive){
					// Landing means that a floor which was below the bottom is now above it, and
					// the egg's x lies within the floor's span from x-10 to x+ww+10.
					if(tf.position.y>transform.position.y-bottomY && tf.position.x-pc < transform.position.x && (tf.position.x+bcs.ww + pc) >transform.position.x){
						
						standOnCapture(tf,0);
						
						return true;
					}
				}
			}
		}
		
		return false;
	}
	/**踩到格子**/
	public void standOnCapture(Transform tf,float dyy){

		// charactorYPosition only rises: it keeps the highest floor reached, capped at levelTopY
		// when that is non-zero.
		if(GameConfig.charactorYPosition<tf.position.y){
			float topY=tf.position.y;
			if(GameConfig.levelTopY!=0){
				if(tf.position.y>GameConfig.levelTopY){
					topY=GameConfig.levelTopY;
				}
			}
			GameConfig.charactorYPosition=topY;
		}
		
		ContainerMove.getInstance().showType=0;

		moveYY=0;
		moveXX=0;
		uptype=0;
		xSpeed=0;
		ySpeed=0;
		_moveStatu=STATUE_STAND;
		
		
		// Releases the old capture before attaching the new one, so the egg is registered on only
		// one capture at a time.
		clearStandCapture();
		
		_standCapture=tf.gameObject.GetComponent("BaseCapture") as BaseCapture;
		createEffect(180/Mathf.PI,0,0,transform.position.x,transform.position.y-bottomY-5,EffectManager.EFFECT_TYPE.Down);

		anima.gotoAndPlay(MovieEgg.EggMOVEnum.down);
		/**增加小格子影响**/
		_standCapture.addCharactor(gameObject,dyy);
		//格子特色
		if(isSpring && _moveStatu==STATUE_STAND){
			// _moveStatu was just set to STATUE_STAND, so a spring landing always relaunches the
			// egg. setSpeeds then overrides this to go straight up at 1.732 × speedNum.
			SoundEffctManager.instance.playEffectSound2(34);
			onMove(CharactorDATA.speedNum*1.5f,Mathf.PI/2,false);
		}
	}
	
	/**检测是否掉到底部**/
	private bool checkOndown(){
		bool located=false;
		
			// The floor line sits bottomHightNum above the camera's bottom edge. For example, with
			// the camera at y 400, orthographicSize 400 and bottomHightNum 90, the line is at y
			// 90, and the egg is placed at y 90+23=113.
			if((transform.position.y-bottomY)<GameConfig.bottomHightNum+Camera.main.transform.position.y-Camera.main.orthographicSize){
				clearStandCapture();
				Vector3 tmpv=transform.position;
				tmpv.y=GameConfig.bottomHightNum+bottomY+Camera.main.transform.position.y-Camera.main.orthographicSize;

				transform.position=tmpv;
				
				// The bounce gets a random horizontal speed between -bottomXSpeedNum and
				// +bottomXSpeedNum, 500 by default.
				horizontalSpeed=GameConfig.bottomXSpeedNum*UnityEngine.Random.Range(-1f,1f);
				ySpeed=CharactorDATA.bottomSpeedNum;
				_moveStatu=STATUE_UP;
				float resultAgl2=Mathf.Atan2(ySpeed,xSpeed);

				rotautil.onChange2(resultAgl2,transform,1);
				/**升起来的特效**/
				located=true;
				uptype=1;
				onHurt();
			}
		return located;
	}
	public void onHurt(){
		if(isInvicible){
			return ;
		}
		CharactorDATA.heartNum--;
		anima.gotoAndPlay(MovieEgg.EggMOVEnum.hit);
		SoundEffctManager.instance.playEffectSound(8);
	}
	/**clear up capture**/
	private void clearStandCapture(){
		if(_standCapture!=null){
			_standCapture.removeCharactor();
			_standCapture=null;
		}
	}
	
	/**移动端触摸**/
	private Vector3 clickPos;
	/**准备轰炸**/
	private bool _isPress;

	public void onClick(){

		if(isSpring){return ;}
		
		// uptype counts jumps since the last landing; landing resets it to 0, a ground jump sets
		// it to 1, and with maxUpType 2 only one air jump is allowed.
		if(uptype>=maxUpType){
			return;
		}
		// When the jump lock preference is on, taps are ignored unless the egg is standing.
		if(_moveStatu!=STATUE_STAND && PlayerPerfsData.getJumpLock()){
			return ;
		}
		Vector3 worldPoint=Camera.main.ScreenToWorldPoint(Input.mousePosition);

		// The tap marker keeps the tap's world position; onMovieJump later aims from the egg
		// toward it.
		testInstance.transform.position=new Vector3(worldPoint.x,worldPoint.y,0);
		
		MovieTest mt=testInstance.transform.GetChild(0).GetComponent("MovieTest") as MovieTest;
		mt.play();
		Vector3 clp=testInstance.transform.position;
		// Atan2(dy,dx) gives the angle from the character to the tap point.
		float dy=clp.y-transform.position.y;
		float dx=clp.x-transform.position.x;
		float endAgl=Mathf.Atan2(dy,dx);
		
		if(_moveStatu==STATUE_STAND)
		{
			_savePoint=Vector3.zero;
			
			// On the ground, a tap only starts the charge animation. The launch itself comes when
			// that animation calls MovieEgg.onJump, which reaches onMovieJump.
			if(!_isPress || anima.statue!=MovieEgg.EggMOVEnum.pre){
				if(_isPress){
					print("-------------------"+anima.statue);
				}
				_isPress=true;						
				anima.gotoAndPlay(MovieEgg.EggMOVEnum.pre);
				SoundEffctManager.instance.playEffectSound(2);
			}
				
			//　蓄力
		}else{
			
			//空中的
			uptype++;
			// An air tap stores its target; in any move mode other than step mode, it launches at
			// once.
			_savePoint=clp;
			if(GameConfig.eggMoveType!=2){
				airJump();
			}
		}
	}
	/**开始轰炸**/
	protected void airJump(){
		// Aims from the egg toward the saved tap point at speedNum, then clears the point so that
		// the air jump happens only once.
		float dy=_savePoint.y-transform.position.y;
		float dx=_savePoint.x-transform.position.x;
		float resultAgl=Mathf.Atan2(dy,dx);

		anima.gotoAndPlay(MovieEgg.EggMOVEnum.air2);
		SoundEffctManager.instance.playEffectSound(3);
		onMove(CharactorDATA.speedNum,resultAgl,false);
		_savePoint=Vector3.zero;
		
	}

	/**执行**/
	public void onMovieJump(){
		// A ground jump always sets uptype to 1, whatever value it had before.
		uptype=1;
		Vector3 clp=testInstance.transform.position;
		float dy=clp.y-transform.position.y;
		float dx=clp.x-transform.position.x;
		float resultAgl=Mathf.Atan2(dy,dx);
		onMove(CharactorDATA.speedNum,resultAgl,true);
	}
	
	/**执行移动**/
	public void onMove(float speed,float agl,bool isCreateeFFECT){
		//斜度
		setSpeeds(speed,agl);
		
		
		
		/**发射移动的效果 */
		if(isCreateeFFECT){
			createEffect(agl*180/Mathf.PI,xSpeed,ySpeed,transform.position.x,transform.position.y-bottomY-5,EffectManager.EFFECT_TYPE.Down);

		}
		
		// The order matters: checkWall reads the capture's name before clearStandCapture detaches
		// it, and fixStatueOnMove reads _moveStatu while it still holds the pre-launch state.
		checkWall();
		clearStandCapture();
		moveEgg();
		fixStatueOnMove(agl);
		findDownCaptures();
	}
	/**发射到怪兽**/
	public void hitEgg(float agl){
		// Cancels horizontal motion but keeps ySpeed, then sets the rise or fall state from it.
		xSpeed=0;
		clearStandCapture();
		fixStatueOnMove(agl);
		findDownCaptures();
	}
	public void setSpeeds(float speed,float agl){
		// Standing on a spring overrides the requested launch with a vertical one at 1.732 ×
		// speedNum.
		if(isSpring && _moveStatu==STATUE_STAND){
			agl=Mathf.PI/2;
			speed=CharactorDATA.speedNum*1.732f;
		}
		float yp=speed*Mathf.Sin(agl);
		float xp=speed*Mathf.Cos(agl);
		ySpeed=yp;
		
		/**上升固定速度 */
		if(GameConfig.isFixUpSpeed && yp>0){
			// Since yp is positive, this sets ySpeed to the full speed. For example, speed 1000 at
			// 30° gives yp 500 and xp 866, and the launch becomes ySpeed 1000 and xSpeed 866.
			ySpeed=speed*yp/Mathf.Abs(yp);
			agl=Mathf.Atan2(ySpeed,xSpeed);
		}
		
		GameConfig.ySpeed=ySpeed;
		xSpeed=xp;
		
		/**茶水粘度 */
		if(isStick && _moveStatu==STATUE_STAND){
			// Launching from a sticky floor scales both speeds by 0.7.
			float stickFactor=0.7f;
			ySpeed=ySpeed*stickFactor;
			xSpeed=xSpeed*stickFactor;
		}
		
		//协议方向系数
		xSpeed=xSpeed*xDirectionFix;
		// The sticky flag lasts for a single launch and is cleared here on every call.
		isStick=false;
	}
	private void fixStatueOnMove(float agl){
		if(_moveStatu==STATUE_STAND){
			standMoveRota(agl);
		}else{
			airMoveRota(agl);
		}
		// A launch with negative ySpeed starts in the falling state; zero or positive speed starts
		// rising.
		_moveStatu=ySpeed<0?STATUE_DOWN:STATUE_UP;
		
		if(_isPress){
			_isPress=false;
		}
		
	}
	private void standMoveRota(float agl){
		rotautil.onChange2(agl,transform,0);
	}
	private void airMoveRota(float agl){
		rotautil.onChange2(agl,transform,1);
	}
	private void checkWall(){
		// On the capture named "Capture1_9(Clone)", a downward launch is turned into a small
		// upward speed of 10.
		if(_standCapture!=null && _standCapture.name=="Capture1_9(Clone)"&& ySpeed<0){
			ySpeed=10;
		}
	}

	public float xDirectionFix=1; //方向锁定
	

	

	/**箭头推动**/
	public void onArrow(float xxsp,float yysp){
		// The push values are spread over frames by dividing them by gameAvgFrame; each call also
		// costs a heart unless the egg is invincible.
		ySpeed+=yysp/GameConfig.gameAvgFrame;
		xSpeed+=xxsp/GameConfig.gameAvgFrame;
		float resultAgl=Mathf.Atan2(ySpeed,xSpeed);
		_moveStatu=STATUE_UP;
		rotautil.onChange2(resultAgl,transform,0);
		
		onHurt();
	}
	/**踩到箭头**/
	public void onCrush(float xp){
		SoundEffctManager.instance.playEffectSound(6);

		// Only an idle standing egg is checked: if it is no longer over its capture, it is
		// detached through an upward onMove with zero speed; otherwise the capture's countDxx is
		// called.
		if(_moveStatu==STATUE_STAND && !_isPress && _standCapture){
			bool isStand=checkIsStand(_standCapture.gameObject.transform);
			if(!isStand){
				onMove(0,Mathf.PI/2,false);
			}else{
				_standCapture.countDxx();
			}
		}
		// These speeds are set on every call, whatever branch ran above, so the egg always ends
		// with ySpeed 300 and the given xSpeed.
		xSpeed=xp;
		ySpeed=300;




	}
	/** 检查自己是否站在上面 **/
	private bool checkIsStand(Transform tf){
		// The egg counts as standing when its bottom is 0 to 20 units below the capture's y, and
		// its x offset from the capture lies between 0 and the x scale of the capture's first
		// child.
		float dyy=tf.position.y-(transform.position.y-bottomY);
		if(dyy<=20 && dyy>=0){
			Vector3 cmps=tf.transform.GetChild(0).localScale;
			float xpos=transform.position.x-tf.position.x;
			if(xpos>=0 && xpos<=cmps.x){
				return true;
			}
		}
		return false;
	}
	

	public void createEffect(float agl,float xSp,float ySp,float xposition,float yPosition,EffectManager.EFFECT_TYPE etype){
		// Effects are not created here: the parameters are passed as a message through
		// EventManager.
		EffectParam ep=new EffectParam(new Vector2(xposition,yPosition),1,etype);
		ep.rotaZ=agl;
		ep.xSpeed=xSp;
		ep.ySpeed=ySp;
		EventManager.instance.sendMessage(ep);
	}

	/// <summary>
	/// Caps uptype; a tap is ignored once uptype reaches this value.
	/// </summary>
	public int maxUpType=2; //两次起跳
	public BaseCapture getStand(){
		return _standCapture;
	}

}
