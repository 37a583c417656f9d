/*
 * Reports the end of the fly animation to WindowPianwei. After onShowEnd, the first mouse press
 * opens the main window once.
 */
using UnityEngine;

public class MovieFly: MovieBase {

	
	void Update () {
		if(endIndex==1 && Input.GetMouseButtonDown(0)){
			endIndex=2;
			// endIndex becomes 2 here, so later presses do nothing.
			WindowManager.WinManager.startPopPannel(WindowManager.winEnum.main);
		}
	}
	
	public override void onMovieOK(){
		((transform.parent.GetComponent("WindowPianwei") as WindowPianwei)).onFlyOK();
	}
	private int endIndex;
	public void onShowEnd(){
		endIndex=1;
	}
}
