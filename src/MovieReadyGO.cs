using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class MovieReadyGO : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Waits one frame end so the WindowCount parent closes after this frame has rendered.
	/// </summary>
	public IEnumerator doGo(){
		yield return new WaitForEndOfFrame();
		(transform.parent.GetComponent("WindowCount") as WindowCount).onEnd ();
	}
}
