/*
 * Forwards the end of the star animation to the ButtonLevel on the grandparent and can switch off
 * its own Animator.
 */
using UnityEngine;

public class MovieBtnLevel : MonoBehaviour {

	public MovieBtnLevel(){
	}
	void Start () {
	}
	
	void Update () {
		
	}
	/**星星显示完毕**/
	public void onStarShowEnd(){
		(transform.parent.parent.GetComponent("ButtonLevel") as ButtonLevel).onStarShowEnd();
	}
	public void clearAnimator(){
		(transform.GetComponent("Animator") as Animator).enabled=false;
	}
}
