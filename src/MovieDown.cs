/*
 * Removes the effect's parent object when stop is called.
 */
using UnityEngine;

public class MovieDown: MonoBehaviour {

	public MovieDown(){
	}
	void Start () {
	}
	
	void Update () {
		
	}
	public void stop(){
		Destroy(transform.parent.gameObject);
	}
}
