using UnityEngine;

public class PlayerUtil {
	/// <summary>
	/// The live player, or null when there is none or it is hidden (the rocket hides it).
	/// </summary>
	public static GameObject getPlayerGmaeObject(){
		return GameObject.Find("player(Clone)");
	}
}
