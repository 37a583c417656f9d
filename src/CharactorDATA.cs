using UnityEngine;

/// <summary>
/// The egg's numbers. speedNum, crushNum and bottomSpeedNum come from config.xml (charactor node).
/// </summary>
public class CharactorDATA {
	/// <summary>
	/// Lives left in the running level; set to 3 when a level starts.
	/// </summary>
	public static int heartNum=3;
	/// <summary>
	/// Launch speed in units per second.
	/// </summary>
	public static float speedNum;
	/// <summary>
	/// Upward speed after a wall bounce.
	/// </summary>
	public static float crushNum;
	/// <summary>
	/// Upward speed of the relaunch from the bottom line.
	/// </summary>
	public static float bottomSpeedNum;
	/// <summary>
	/// Horizontal play area; the walls stand 50 units inside each edge.
	/// </summary>
	public static float minX=0;
	public static float maxX=600;
}
