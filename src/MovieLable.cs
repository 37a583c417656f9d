/*
 * Holds one named clip. It cuts a horizontal strip texture into equal-width, centre-pivoted
 * sprites, one per frame, and showFrame puts the chosen sprite on the shared renderer.
 */
using UnityEngine;
public class MovieLable  {
	public string lableName = string.Empty;
	public SpriteRenderer rd;
	protected Texture2D mImg;
	protected  Sprite sp;
	public int currentFrame;
	public int frames;
	protected float frameWidth;
	public int moveiDirection = 1;
	protected Vector2 movSize;
	protected Vector2 imgSize;
	protected Sprite[] spriarr;
	public MovieLable(string lm,Texture2D img , int frame,SpriteRenderer reder,Vector2 size){
		rd = reder;
		mImg = img;
		frames = frame;
		lableName = lm;
		// Integer division drops any leftover pixels: a 705-wide strip with 7 frames gives
		// 100-wide frames. A frame count of 0 throws DivideByZeroException.
		frameWidth = img.width / frames;
		movSize = size;
		imgSize = new Vector2 (img.width / frames,img.height);
		spriarr = new Sprite[frames];
		for (int i = 0; i < frames; i++) {
			Rect rect = new Rect (frameWidth * i, 0, frameWidth, mImg.height);
			Vector2 pivot = new Vector2 (0.5f, 0.5f);
			// No pixelsPerUnit is passed, so the sprite uses the default of 100.
			spriarr [i] = Sprite.Create (mImg, rect, pivot);
		}
	}
	public void showFrame(int frameIndex,int direction){
		currentFrame = frameIndex;
		// An index outside 0 to frames-1 throws IndexOutOfRangeException.
		rd.sprite = spriarr [currentFrame];
		if (movSize.x != 0) {
		}
	}
	public void addFrameScript(int frame,string evt){
	}
}
