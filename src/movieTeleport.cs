/*
 * onHide forwards onHide to the parent, and clear forwards onClear.
 */
using UnityEngine;

public class movieTeleport : MonoBehaviour {

	public void onHide(){
		transform.parent.SendMessage ("onHide");
	}
	public void clear(){
		transform.parent.SendMessage ("onClear");
	}
}
