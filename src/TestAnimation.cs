/*
 * Plays imgStand as a seven-frame clip once, holding on its last frame.
 */
using UnityEngine;

public class TestAnimation : MovieClip {
	public Texture2D imgStand;
	
	protected override void initAnimation (){
		addClip("stand",imgStand,7);
		gotoAndPlay ("stand",1,0);
	}
}
