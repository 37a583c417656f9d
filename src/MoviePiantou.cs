using UnityEngine;
public class MoviePiantou : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Animation event; opens the level panel when the clip ends.
	/// </summary>
	public void onPiantouOK(){
		WindowManager.WinManager.startPopPannel (WindowManager.winEnum.level);
	}
}
