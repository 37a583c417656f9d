/*
 * Passes onAdd and onClear on to the parent through SendMessage, under the same names.
 */
using UnityEngine;

public class MovieSave : MonoBehaviour {
	public void onAdd(){
		transform.parent.SendMessage ("onAdd");
	}
	public void onClear(){
		transform.parent.SendMessage ("onClear");
	}
}
