using UnityEngine;

public class WindowENd : MonoBehaviour {
	private GameObject pannelFail;
	private GameObject pannelWIn ;
	private GameObject pannelPause;

	void Start () {
		pannelFail = this.transform.Find ("pannelFail").gameObject;
		pannelWIn = this.transform.Find ("pannelWin").gameObject;
		pannelPause = this.transform.Find ("pannelPause").gameObject;
		ContainerMove.getInstance ().startRend ();
	}

	/// <summary>
	/// Pausing the app during play (status 1) moves to status 2 and shows the pause panel directly.
	/// </summary>
	void OnApplicationPause()
	{
		if (GameConfig.gameStatu == 1) {
			GameConfig.gameStatu = 2;
			WindowCount.instance.hideCount();
			pannelPause.SetActive (true);
			pannelPause.SendMessage("showPannel");
		}
	}

	void Update () {
		// Status 4 shows the win panel and status 3 the fail panel; the activeSelf checks keep
		// each from being reopened every frame.
		if ((GameConfig.gameStatu == 4) && (!pannelWIn.activeSelf)) {
			ContainerMove.getInstance ().stopRend ();
			pannelWIn.SetActive(true);
		}

		if ((GameConfig.gameStatu == 3) && (!pannelFail.activeSelf)) {
			ContainerMove.getInstance().stopRend();
			pannelFail.SetActive(true);
		}
		if ((GameConfig.gameStatu == 2) && (GameConfig.isShowPause) && (!pannelPause.activeSelf)) {
			// isShowPause is cleared so the pause panel is requested only once; when debugType is
			// 1, play stops with no panel shown.
			GameConfig.isShowPause = false;
			ContainerMove.getInstance().stopRend();
			if (GameConfig.debugType != 1) {
				pannelPause.SetActive (true);
				pannelPause.SendMessage ("showPannel");
			}
		}
	}
}
