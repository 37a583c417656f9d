/*
 * On start, loads the current scene's mud Animator controller and assigns it. In scene index 2 it
 * also pushes the sprite behind, to sorting order -200. onEnd destroys the parent object.
 */
using System;
using UnityEngine;
public class MovieMud : MonoBehaviour {
	// Use this for initialization
	void Start () {
		string url = "animation/scence"+(ScenceData.instance.currentScenceIndex+1)+"/MudAni";
		RuntimeAnimatorController con = AnimationData.instance.getController(url);
		Animator anim = this.gameObject.GetComponent ("Animator") as Animator;
		anim.runtimeAnimatorController = con;
		if(ScenceData.instance.currentScenceIndex==2){
			(this.gameObject.GetComponent("SpriteRenderer") as SpriteRenderer).sortingOrder = -200;
		}
	}
	public void onEnd(){
		UnityEngine.Object.Destroy (transform.parent.gameObject);
	}
}
