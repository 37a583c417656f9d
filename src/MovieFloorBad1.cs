using System;
using UnityEngine;
public class MovieFloorBad1 : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void onclear(){
		UnityEngine.Object.Destroy (transform.parent.gameObject);
	}
}
