/*
 * Shows imgCrush as a single-frame clip that plays once.
 */
using UnityEngine;

public class BulletAnimation : MovieClip {
	public Texture2D imgCrush;
	
	protected override void initAnimation (){
		addClip("stand",imgCrush,1);
		gotoAndPlay ("stand",1,0);
	}
}
