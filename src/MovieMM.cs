using UnityEngine;
public class MovieMM : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Animation event; the parent must carry ScenceChange.
	/// </summary>
	public void onCompanyOK(){
		(transform.parent.GetComponent ("ScenceChange") as ScenceChange).playMovieCompany ();
	}
}
