/** 公司logo **/
using UnityEngine;
public class MovieCompany  : MonoBehaviour {
	public MovieCompany(){
	}
	void Start () {
	}
	
	void Update () {
		
	}
	/// <summary>
	/// Called when the logo animation ends; it starts the main screen through the parent's
	/// ScenceChange.
	/// </summary>
	public void onCompanyOK(){
		(transform.parent.GetComponent("ScenceChange") as ScenceChange).onStartMain();
	}
	
}
