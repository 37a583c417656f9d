/*
 * Loads a strip texture named by scene and floorName from Resources, splits it into frameNum
 * frames, and loops it.
 */
using UnityEngine;

public class CaptureAnimation : MovieClip {
	public string floorName = "floor";
	public int frameNum = 1;
	protected override void initAnimation (){
		
		string link = "scences/scence"+(ScenceData.instance.currentScenceIndex+1)+"/"+floorName;
		print ("link==========================="+link);
		Texture2D img = Resources.Load (link) as Texture2D;
		addClip("mov",img,frameNum);
		// A loop type of 0 means the clip wraps back to frame 0 instead of stopping.
		gotoAndPlay ("mov",0,0);
	}
}
