/*
 * Turns global game status changes into visible panels for win, fail and pause. Each check in
 * Update also requires the panel to be inactive, so the panel is shown and ContainerMove rendering
 * is stopped once per change, not on every frame.
 */
using UnityEngine;

public class WindowENd : MonoBehaviour {
	private GameObject pannelFail;
	private GameObject pannelWin ;
	private GameObject pannelPause;

	void Start () {
		pannelFail = this.transform.Find ("pannelFail").gameObject;
		pannelWin = this.transform.Find ("pannelWin").gameObject;
		pannelPause = this.transform.Find ("pannelPause").gameObject;
		ContainerMove.getInstance ().startRend ();
	}

	/// <summary>
	/// Pauses only when the game is actively playing; the pause panel shows and the countdown
	/// overlay hides.
	/// </summary>
	void OnApplicationPause()
	{
		if (GameConfig.gameStatu == GameStatuEnum.GAME_PLAY) {
			GameConfig.gameStatu = GameStatuEnum.GAME_PAUSE;
			WindowCount.instance.hideCount();
			pannelPause.SetActive (true);
			pannelPause.SendMessage("showPannel");
		}
	}

	void Update () {
		if ((GameConfig.gameStatu == GameStatuEnum.GAME_WIN) && (!pannelWin.activeSelf)) {
			ContainerMove.getInstance ().stopRend ();
			pannelWin.SetActive(true);
		}

		if ((GameConfig.gameStatu == GameStatuEnum.GAME_FAIL) && (!pannelFail.activeSelf)) {
			ContainerMove.getInstance().stopRend();
			pannelFail.SetActive(true);
		}
		if ((GameConfig.gameStatu == GameStatuEnum.GAME_PAUSE) && (GameConfig.isShowPause) && (!pannelPause.activeSelf)) {
			// Clearing the flag consumes the pause request, so the panel opens once per request;
			// debug type 1 pauses without showing it.
			GameConfig.isShowPause = false;
			ContainerMove.getInstance().stopRend();
			if (GameConfig.debugType != 1) {
				pannelPause.SetActive (true);
				pannelPause.SendMessage ("showPannel");
			}
		}
	}
}
