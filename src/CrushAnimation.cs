/*
 * Plays the seven-frame imgCrush strip once; a frame script on frame 7 destroys the parent object.
 */
using System;
using UnityEngine;

public class CrushAnimation : MovieClip {
	public Texture2D imgCrush;

	protected override void initAnimation (){
		addClip("stand",imgCrush,7);
		addFrameScript("stand",7,"movieEnd");
		gotoAndPlay ("stand",1,0);
	}
	public void movieEnd(){
		UnityEngine.Object.Destroy (transform.parent.gameObject);
	}
}
