/*
 * Holds one frame script for MovieClip: a label, a zero-based frame and the method name to send.
 */
using UnityEngine;

public class MovieScript  {
	public string lable;
	public int frameIndex;
	public string funcName;
}
