using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class MovieShouYeEgg : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Waits one frame end before telling the grandparent, passing this object's name to identify
	/// which egg finished.
	/// </summary>
	public IEnumerator  onMovEnd(){
		yield return new WaitForEndOfFrame();
		transform.parent.parent.SendMessage("onEggENd",this.gameObject.name);
	}
}
