/*
 * Latches left mouse button press and release, storing each point converted from screen to world
 * space in static fields; input is ignored while GameConfig.isProgress is true.
 */
using UnityEngine;

public class BtnController : MonoBehaviour {
	public static bool isPress = false;
	public static bool isUp = false;
	public static Vector3 downPoint;
	public static Vector3 upPoint;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GameConfig.isProgress) return;
		if(Input.GetMouseButtonDown(0)) {
			isPress = true;
			downPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
		if(Input.GetMouseButtonUp(0)) {
			isUp = true;
			upPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}
}
