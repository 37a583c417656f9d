/*
 * Holds the "ShouYe" and "showMain" children, sits at the camera's x and height 600, and opens the
 * exit prompt on Escape; showBtn reveals "showMain".
 */
using UnityEngine;

public class WindowMainSelect : MonoBehaviour {
	private GameObject ShouYe;
	private GameObject showMain;
	void Start () {
		ShouYe = this.transform.Find ("ShouYe").gameObject;
		showMain = this.transform.Find ("showMain").gameObject;
		this.transform.position = new Vector3 (Camera.main.transform.position.x, 600, 0);
	}
	

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MainPopUpSys.instance.showExt();
		}
	}

	public void showBtn()
	{
		showMain.SetActive (true);
	}
}
