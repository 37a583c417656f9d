/*
 * Caches the Animator in Awake, so play works even before Start. play restarts the click state
 * from the beginning of layer 0.
 */
using UnityEngine;

public class MovieTest : MonoBehaviour {
	protected Animator mov;
	void Awake(){
		mov = this.gameObject.GetComponent ("Animator") as Animator;
	}
	void Update () {
	
	}
	public void play(){
		mov.Play ("click", 0, 0);
	}
	public void stop(){
	}
}
