using UnityEngine;

public class RockitAnimation : MovieClip {
	// Use this for initialization
	
	protected override void initAnimation (){
		Texture2D img =Resources.Load ("egg/rokic") as Texture2D;
		// Twelve-frame loop from a fixed resource.
		addClip("mov",img,12);
		gotoAndPlay ("mov",0,0);
	}
}
