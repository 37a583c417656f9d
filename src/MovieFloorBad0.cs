using System;
using UnityEngine;
public class MovieFloorBad0 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onStartFall(){
		gameObject.SendMessageUpwards ("onDown");
	}
	public void onclear(){
		UnityEngine.Object.Destroy (transform.parent.parent.gameObject);
	}
}
