using UnityEngine;

public class MovieStar : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Animation event that lets RoadMovie reveal the next star.
	/// </summary>
	public void onStarShowEnd(){
		transform.parent.SendMessage ("onStarMovieEnd");
	}
	/// <summary>
	/// Disabling the animator keeps the last pose without further updates.
	/// </summary>
	public void clearAnimator(){
		(transform.GetComponent ("Animator") as Animator).enabled = false;
	}
}
