/*
 * Plays the ice animation: freeze starts it once, then the idle ice animation repeats at random
 * intervals until unFreeze plays the thaw animation. unFreezeOver hides the object at the end of
 * the frame.
 */
using UnityEngine;
using System.Collections;

public class MovieFreeze: MonoBehaviour {
	float currentTime;
	private bool isFreeze;
	private float tmeSpan=3;
	void Update () {

        if(isFreeze && Time.time-currentTime>tmeSpan){
			currentTime=Time.time;
			// Random.Range with int arguments excludes the maximum, so the next idle gap is a
			// whole number from 5 to 14 seconds.
			tmeSpan=UnityEngine.Random.Range(5,15);
			playAction("freeze1");
		}
	}

	private void initAnima(){
		anima=GetComponent("Animator") as Animator;
	}
	private Animator anima;
	/**冰块加载完毕**/
	public void freeze(){
		// Repeated freeze calls are ignored while the ice is already active.
		if(!isFreeze){
			
			playAction("freeze0");
			isFreeze=true;
			currentTime=Time.time;
		}
	}
	public void freezeOK(){
		
		
	}
	public void freezeLoopOK(){
	}
	public void unFreeze(){
		isFreeze=false;
		playAction("freeze2");
	}
	/**结束冰动画**/
	public IEnumerator unFreezeOver(){
        yield return new WaitForEndOfFrame();
		gameObject.SetActive(false);
	}
	
	private void playAction(string act){
		if(anima==null){
			// The Animator is fetched on first use, because no Start or Awake sets it.
			initAnima();
		}
		anima.Play(act,-1,0);
	}
}
