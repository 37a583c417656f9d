/*
 * Drives a frog hazard through its Animator, which starts frozen. onstartHurt plays frogHit and
 * enters state 2. Each frame in that state, unless the Invincible buffer is active, an attack
 * width grows toward maxWidth and the player egg is tested against the band it covers; a hit adds
 * the Deviel buffer. onStopHurt returns the frog to state 0 and forwards the stop to the sibling
 * item's MovieFrogItem.
 */
using UnityEngine;

public class MovieFrog : MonoBehaviour {
	private Animator anima;
	private int statue;//0:stand 1吸入 2生吃 
	private float maxWidth = 180;
	private float attackWidth;
	private float mvSpeed = 600f;
	private float direction = 1f;
	private GameObject egg;
	private Vector3 checkPoint;
	private float xx1;
	private float xx2;
	
	void Start () {
		anima = this.GetComponent("Animator") as Animator;
		anima.speed = 0;
		// The sign of the scale x sets the side on which the attack range extends from checkPoint.
		direction = transform.localScale.x;
		egg = PlayerUtil.getPlayerGmaeObject ();
		// The check point sits 50 units to the right of the grandparent's position.
		checkPoint = new Vector3 (transform.parent.parent.position.x + 50, transform.parent.parent.position.y, 0);

		// Example: checkPoint.x 100 gives 100 to 280 when facing right, and -80 to 100 when facing
		// left.
		if (direction > 0) {
			xx1 = checkPoint.x;
			xx2 = checkPoint.x + maxWidth;
		} else {
			xx2 = checkPoint.x;
			xx1 = checkPoint.x - maxWidth;
		}
	}
	public void reset(){
		statue = 0;
	}
	void checkanimationOnPause(){
		// Only a frog that is not standing follows pause. It toggles the Animator speed strictly
		// between 0 and 1.
		if(statue !=0 ){
			if(GameConfig.gameStatu== GameStatuEnum.GAME_PLAY && anima.speed==0  ){					
				anima.speed = 1;
			}else if(GameConfig.gameStatu!= GameStatuEnum.GAME_PLAY && anima.speed ==1  ){
				anima.speed = 0;
			}
		}
	}
	void Update () {
		// A game speed of 0 freezes everything here, including the pause toggling.
		if(GameConfig.gamespeed == 0){
			return;
		}
		this.checkanimationOnPause ();
		if (GameConfig.gameStatu != GameStatuEnum.GAME_PLAY) {
			return;
		}
		switch (statue) {
		case 0:
			break;
		case 2:
			onAttack ();
			break;
		}
	}
	public void onstartHurt(){
		SoundEffctManager.instance.playEffectSound (18);
		anima.Play ("frogHit", -1, 0);
		anima.speed = 1f;
		attackWidth = 0;
		statue = 2;
	}
	public void onStopHurt(){
		statue = 0;
		(transform.parent.Find ("item").GetComponent ("MovieFrogItem") as MovieFrogItem).onStopHurt ();
	}
	void onAttack(){
		if (BufferManager.manager.getBuffer (BufferManager.BUFFER_TYPE.Invincible)!=null) {
			return;
		}
		if (egg && egg.activeSelf) {
			// Example: at scale magnitude 1 and 60 fps, the width grows 10 per frame and caps at
			// 180 after 18 frames.
			attackWidth += Mathf.Abs(direction)*mvSpeed * Time.deltaTime;
			if (Mathf.Abs (attackWidth) > maxWidth) {
				attackWidth = maxWidth;
			}
			oncheckEgg ();
		}
	}
	void oncheckEgg(){
		// Vertically, the egg, widened by bottomY on each side, must overlap the band from
		// checkPoint.y to 100 above it.
		float diffXX = 100;//水平判定
		Vector3 epos = egg.transform.position;
		EggController ectl = egg.GetComponent ("EggController") as EggController;
		if (epos.y + ectl.bottomY >= checkPoint.y && epos.y - ectl.bottomY <= checkPoint.y + diffXX) {
			print (attackWidth + xx1);
			// The tested range is xx1 to xx1 plus the width grown so far.
			float attackEnd = xx1 + attackWidth;
			// The egg's horizontal span, padded by bottomY, must lie fully inside the attack
			// range.
			if (epos.x - ectl.bottomY >= xx1 && epos.x + ectl.bottomY <= attackEnd) {
				BufferManager.manager.addBuffer (BufferManager.BUFFER_TYPE.Deviel);
			}
		}
	}
}
