/*
 * Runs a timed stand-and-attack cycle on mov. After 3 seconds of standing it plays attack.
 * doAttack asks an ancestor to spawn an arrow item at this position and plays a sound. doEnd goes
 * back to standing and restarts the timer.
 */
using UnityEngine;

public class MovieMonster : MovieBase {
	protected int moveType;//0:stand 1:attack
	private float countTime;
	protected override void Start () {
		moveType = 0;
		countTime = Time.time;
		mov.Play ("stand");
		// Objects right of x 300 face positive and those left of it face negative, both at 0.8
		// scale.
		float scxx = (this.transform.position.x > 300 ? 1:-1)*0.8f;
		this.transform.localScale = new Vector3 (scxx,0.8f,1);
	}
	private void checkanimationOnPause(){
		if(GameConfig.gameStatu== GameStatuEnum.GAME_PLAY && mov.speed==0  ){					
			mov.speed = 1;
		}else if(GameConfig.gameStatu!= GameStatuEnum.GAME_PLAY && mov.speed ==1  ){
			mov.speed = 0;
		}
	}
	void Update () {
		if(GameConfig.gamespeed == 0){
			return;
		}
		checkanimationOnPause ();
		if (GameConfig.gameStatu != GameStatuEnum.GAME_PLAY) {
			return;
		}
		// Only the stand state has per-frame work; the attack state waits for doEnd.
		switch (moveType) {
		case 0:
			onStand ();
			break;
		}
	}
	protected void onStand(){
		if(Time.time - countTime>3){
			moveType = 1;
			mov.Play ("attack");
		}
	}
	public void doAttack(){
		ItemData idata = new ItemData (null);
		idata.subType = "arrow";
		idata.x = this.transform.position.x;
		// The y value is negated when copied into the item data.
		idata.y = -this.transform.position.y;
		// The arrow's direction is the sign of this object's facing.
		idata.scxx = this.transform.localScale.x>0 ?1:-1;
		this.gameObject.SendMessageUpwards ("addObj", idata);
		SoundEffctManager.instance.playEffectSound (19);
	}
	public void doEnd(){
		moveType = 0;
		countTime = Time.time;
		mov.Play ("stand");
	}
}
