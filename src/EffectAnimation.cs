/*
 * Plays a ten-frame clip once at 10 frames per second, then destroys its own GameObject on the
 * last frame.
 */
using UnityEngine;

public class EffectAnimation : MovieClip  {
	public Texture2D img;


	protected override void initAnimation ()
	{
		framesPerScond=10;
		addClip("run",img,10);
		gotoAndPlay("run",0,0);
	}
	protected override void onFrameScript ()
	{
		if (currentFrame==currentMovieLable.frames-1) {
			Destroy(gameObject);
		}
	}
}
