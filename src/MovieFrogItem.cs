/*
 * Companion Animator for the frog. It starts frozen, follows pause and play, hands onstartHurt to
 * the sibling frog, plays frogEnd when the hurt stops and frogStart from onStopEnd.
 */
using UnityEngine;

public class MovieFrogItem : MonoBehaviour {
	private Animator anima;
	private Vector3 checkPoint;
	void Start(){
		anima = this.GetComponent("Animator") as Animator;
		anima.speed = 0;
	}
	public void reset(){
	}
	void checkanimationOnPause(){
		// Resumes at the current game speed rather than 1.
		if(GameConfig.gameStatu== GameStatuEnum.GAME_PLAY && anima.speed==0  ){					
			anima.speed = GameConfig.gamespeed;
		}else if(GameConfig.gameStatu!= GameStatuEnum.GAME_PLAY && anima.speed !=0  ){
			anima.speed = 0;
		}
	}
	void Update () {
		if(GameConfig.gamespeed == 0){
			return;
		}
		this.checkanimationOnPause ();
		if (GameConfig.gameStatu != GameStatuEnum.GAME_PLAY) {
			return;
		}
	}
	public void onstartHurt(){
		(transform.parent.Find ("frog").GetComponent ("MovieFrog") as MovieFrog).onstartHurt ();
	}
	public void onStopHurt(){
		anima.Play ("frogEnd", -1, 0);
	}
	public void onStopEnd(){
		anima.Play ("frogStart", -1, 0);
	}
}
