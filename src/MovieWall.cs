using UnityEngine;

public class MovieWall : MonoBehaviour {
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Animation event receiver kept so the event finds a handler.
	/// </summary>
	public void onStop(){
	}
}
