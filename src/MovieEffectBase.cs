/*
 * Plays a one-shot effect: initView swaps in the animator controller stored under the given key,
 * and onEnd destroys the parent object.
 */
using UnityEngine;

//落叶|火花等
public class MovieEffectBase : MonoBehaviour{

	public MovieEffectBase(){
	}

	public void initView(string txtFile){
		RuntimeAnimatorController c=AnimationData.instance.getController(txtFile);
		Animator mm=this.gameObject.GetComponent("Animator") as Animator;
		mm.runtimeAnimatorController=c;
	}
	public void onEnd(){
		
		Destroy(transform.parent.gameObject);
	}
}
