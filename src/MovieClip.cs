/*
 * Plays frame-strip animations on this object's SpriteRenderer. Subclasses override initAnimation,
 * which Start calls, to register labelled clips with addClip and begin one with gotoAndPlay;
 * gotoAndPlay throws KeyNotFoundException for a label that was never added. Update turns time into
 * frame ticks at framesPerScond. Each tick, onFrame advances the current label, wraps it or stops
 * on the last frame, and then sends the method name of every matching frame script to this
 * GameObject.
 */
using UnityEngine;
using UnityEngine.Sprites;
using System.Collections;
using System.Collections.Generic;
//造型不能变化，只是单纯的动画
public class MovieClip : MonoBehaviour{
	public ArrayList  materialArr = new ArrayList();
	protected ArrayList scriptArr = new ArrayList();//conform to MovieScript
	protected Vector2 movSize = Vector2.zero;
	public int framesPerScond = 5;
	protected Dictionary<string,MovieLable> lables = new Dictionary<string,MovieLable>();
	protected bool isPlaying = true;
	protected int direction = 1;
	private int totalFrames;
	/// <summary>
	/// A value of 1 plays the clip once and holds it on the last frame; any other value loops.
	/// </summary>
	private int loopType;
	protected MovieLable currentMovieLable;
	/// <summary>
	/// Holds the scaled time, Time.time times framesPerScond, at which the last frame advanced.
	/// </summary>
	protected float timeIndex;

	public virtual void Start(){
		initAnimation ();
	}
	protected virtual void initAnimation(){
		//override by extern class
		//do add source and action
		print (this.gameObject+"素材没有初始化");
	}
	public void addFrameScript(string lbl,int frameIndex,string funcName){
		MovieScript script = new MovieScript ();
		script.lable = lbl;
		// Stored zero-based so it compares directly with currentFrame. Frame 7 of a seven-frame
		// clip is stored as 6.
		script.frameIndex = frameIndex-1;
		script.funcName = funcName;
		scriptArr.Add (script);
	}
	public void removeFrameScript(string lbl,int frameIndex){
		for (int i = 0; i < scriptArr.Count; i++) {
			MovieScript script = scriptArr[i] as MovieScript;
			if(script.lable == lbl && script.frameIndex == frameIndex-1){
				scriptArr.Remove (script);
				// Steps back after a removal so the entry that shifted into slot i is still
				// checked.
				i--;
			}
		}
	}
	public virtual void  Update () {
		float n = Time.time * framesPerScond;
		// Example: at 5 frames per second, one frame advances once n has grown by 1 since the last
		// advance, which is about every 0.2 s.
		if (n - timeIndex >= 1) {
			timeIndex = n;
			onFrame ();
		}
	}
	protected void resetTimeIndex(){
		timeIndex = Time.time * framesPerScond;
	}
	public int currentFrame{
		get{ return currentMovieLable.currentFrame;}
	}

	public int moveDirection{
		get{ return currentMovieLable.moveiDirection;}
		set{ currentMovieLable.moveiDirection = value;}
	}
	public virtual void  onFrame () {
		if (isPlaying && currentMovieLable != null) {
			// In play-once mode, the tick after the last frame stops playback and runs that
			// frame's scripts again without advancing.
			if(currentMovieLable.currentFrame == currentMovieLable.frames -1 && loopType == 1){
				isPlaying = false;
				onFrameScript();
				return;
			}
			currentMovieLable.currentFrame++;
			if(currentMovieLable.currentFrame > currentMovieLable.frames -1){
				currentMovieLable.currentFrame = 0;
			}
			currentMovieLable.showFrame(currentMovieLable.currentFrame,direction);
			onFrameScript();
		}
	}
	protected virtual void onFrameScript(){
		foreach(MovieScript sc in scriptArr){
			// A script fires only when both the label and the zero-based frame match the current
			// clip.
			if(sc.lable == currentMovieLable.lableName && sc.frameIndex == currentFrame){
				gameObject.SendMessage(sc.funcName);
			}
		}
	}
	//animlable
	public void addClip(string lable,Texture2D img,int frame){
		MovieLable mc = new MovieLable (lable,img,frame,this.GetComponent("SpriteRenderer") as SpriteRenderer,movSize);
		// Re-adding a label replaces its clip, but totalFrames still adds the new frame count.
		lables [lable] = mc;
		totalFrames += frame;
	}
	public virtual void gotoAndPlay(string lable,int loop,int frame){
		// Switching to another label redraws at once. The same label redraws only if it was
		// stopped, because a playing clip redraws on its next tick.
		if (currentMovieLable != lables [lable]) {
			currentMovieLable =  lables[lable];
			currentMovieLable.showFrame (frame,direction);
		} else {
			if (!isPlaying) {
				currentMovieLable.showFrame (frame,direction);
			}
		}
		currentMovieLable.currentFrame = frame;
		isPlaying = true;
		loopType = loop;
		// Restarts the tick clock, so the first advance comes one full frame interval after this
		// call.
		resetTimeIndex ();
	}
	public void gotoAndStop(int frame){
		isPlaying = false;
		loopType = 1;
		// Only redraws; onFrame ignores stopped clips, so the clip holds this frame.
		currentMovieLable.showFrame (frame,direction);
	}
}
