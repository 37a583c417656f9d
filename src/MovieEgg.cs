/*
 * Keeps the egg's current animation state and plays the matching Animator state. gotoAndPlay
 * remembers the last state that was not a hit, so resameAnimation can return to it. onJump passes
 * the end of the charge animation up to the egg's controller.
 */
using UnityEngine;

public class MovieEgg : MonoBehaviour {
	public EggMOVEnum statue;

	protected Animator mov;
	
	public MovieEgg(){
	}
	
	private void Awake(){
		// 获取 MovieClip 组件
		mov = this.gameObject.GetComponent("Animator") as Animator;
	}

	
	void Update () {
		
	}
	
	public enum EggMOVEnum{
		/**普通状态**/
		stand,
		pre,//预加载动画 = 进入加速 + 加速状态 addspeed
		air,
		down, //最后阶段
		hit,
		face1,face2,face3,		
		air2 //二次蓄力
		
	}
	public void gotoAndPlay(EggMOVEnum mv){
		// While charging, requests for stand or face animations are dropped, so idle animations
		// cannot cut off the charge.
		if(statue==EggMOVEnum.pre){
			if(mv==EggMOVEnum.stand || mv==EggMOVEnum.face1 || mv==EggMOVEnum.face2 || mv==EggMOVEnum.face3){
				return;
			}
		}
		statue=mv;
		if(mv!=EggMOVEnum.hit){
			hitResameMov=mv;
		}
		playAction();
	}
	protected void playAction(){
		switch(statue){
		case EggMOVEnum.pre:
			mov.Play("pre");
			break;
		case EggMOVEnum.air:
			mov.Play("air");
			break;
		case EggMOVEnum.air2:
			mov.Play("air2");
			break;
		case EggMOVEnum.down:
			mov.Play("down");
			break;
		case EggMOVEnum.stand:
			mov.Play("stand");
			break;
		case EggMOVEnum.hit:
			isHit=true;
			mov.Play("hit");
			break;
		case EggMOVEnum.face1:
			mov.Play("face1");
			break;
		case EggMOVEnum.face2:
			mov.Play("face2");
			break;
		case EggMOVEnum.face3:
			mov.Play("face3");
			break;
		}
	}
	
	/**反弹额外调用***/
	public void onJump(){
		// SendMessage reaches every component on the parent object, where
		// EggController.onMovieJump performs the launch.
		transform.parent.SendMessage("onMovieJump");
	}
	
	private EggMOVEnum hitResameMov;
	private bool isHit;
	/// <summary>
	/// Replays the last state requested that was not a hit, such as stand or air.
	/// </summary>
	public void resameAnimation(){
		isHit=false;
		gotoAndPlay(hitResameMov);
	}
}
