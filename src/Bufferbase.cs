/*
 * Base for every buff. Subclasses set bufferType before calling startBuffer. Update tracks paused
 * time, and the buff asks the manager to remove it once the player object is gone or the game is
 * won or lost. Timed subclasses subtract totalPauseTime from elapsed time so that pauses don't
 * count.
 */
using UnityEngine;

public class Bufferbase : MonoBehaviour {

	public BufferManager.BUFFER_TYPE bufferType=BufferManager.BUFFER_TYPE.Null;
	public GameObject gm;
	protected bool isAlive=true;
	private bool isPause;
	protected float totalPauseTime;
	protected float currentPauseTime;

	public virtual void startBuffer(){
		if(this.bufferType==BufferManager.BUFFER_TYPE.Null){
			print("特效没签名"+this.gameObject.name);
			gm.transform.position=Vector3.zero;
		}
	}

	void Awake(){



	}




	/// <summary>
	/// Adds each pause span to totalPauseTime: paused at 10 s and resumed at 13 s adds 3.
	/// </summary>
	protected void countPause(){
		if(GameConfig.gameStatu==GameStatuEnum.GAME_PLAY && this.isPause){
			this.isPause=false;
			this.totalPauseTime+=Time.time-currentPauseTime;
			currentPauseTime=0;
		}
		if(GameConfig.gameStatu==GameStatuEnum.GAME_PAUSE && !this.isPause){
			this.isPause=true;
			currentPauseTime=Time.time;
		}
	}

	protected virtual void Update () {
		countPause();
		checkPlayerExt();
		checkGameExt();
	}

	protected virtual void checkPlayerExt(){
		if(getPlayer()==null){
			this.clear();
		}
	}

	protected virtual void checkGameExt(){
		if(GameConfig.gameStatu==GameStatuEnum.GAME_FAIL || GameConfig.gameStatu==GameStatuEnum.GAME_WIN){
			this.clear();
		}
	}



	public virtual void stopBuffer(){
		this.isAlive=false;
	}

	protected GameObject getPlayer(){
		return GameObject.Find("player(Clone)");
	}

	/// <summary>
	/// Removal through the manager calls stopBuffer and destroys this object, so subclasses put
	/// their undo work in stopBuffer.
	/// </summary>
	protected void clear(){
		BufferManager.manager.removeBuffer(this.bufferType);
		isAlive=false;
	}

	protected void showIcoAnimation(float sp){
		GameObject iaObj=GameObject.Find("skillIco");
		if(iaObj){
			Animator a=iaObj.GetComponent("Animator") as Animator;
			a.enabled=true;
			a.Play("skillFlash",-1,0.0f);
			a.speed=sp;
		}
	}

	protected void hideIcoAnimation(){
		GameObject iaObj=GameObject.Find("skillIco");
		if(iaObj){
			Animator a=iaObj.GetComponent("Animator") as Animator;
			a.Play("skillFlash",-1,0.0f);
			a.speed=0;
			a.enabled=false;
		}
	}


}
