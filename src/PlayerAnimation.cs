/*
 * Looks up a scene object named Sprite once at start and keeps it in a private field.
 */
using UnityEngine;

public class PlayerAnimation : MonoBehaviour {
	private GameObject animObj;
	void Start () {
		animObj = GameObject.Find ("Sprite");
	}
	
	void Update () {
	
	}
}
