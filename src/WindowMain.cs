/*
 * Main menu. It wires the start, option and info buttons, and opens an info child "i" over a
 * dimmed background with its own buttons disabled. Start also resets the shared unlock and star
 * popup flags to -1.
 */
using UnityEngine;

public class WindowMain : WindowBase {

	void Start () {
		//隐藏第二级窗口
		GameConfig.showUnlock = -1;
		GameConfig.showUpdateStars = -1;
		initBtns ();
	}

	void initBtns()
	{
		addBtn ("btn1Start", "onStartLevel");
		// The child name includes a trailing space and must match it exactly.
		addBtn ("btn3Option ", "onOption");
		addBtn ("btn1II", "onShowII");
	}

	void Update () {
	}

	public void onStartLevel()
	{
		// A value of 0 for guide type 1 routes the player to the intro panel; any other value goes
		// straight to level select.
		if (PlayerPerfsData.getNewHandType (1) == 0) {
			WindowManager.WinManager.startPopPannel(WindowManager.winEnum.piantou);
		} else {
			WindowManager.WinManager.startPopPannel(WindowManager.winEnum.level);
		}
	}

	public void onOption()
	{
		enableBtns (false);
		MainPopUpSys.instance.showBack (99);
		Transform ss = TransformUtil.getChildByName (transform, "i");
		// Keeps the scene z at 0 while moving the dialog under the camera.
		ss.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y,0);
		ss.gameObject.SetActive (true);
	}

	public void onShowII()
	{
	}

	public void onHideII()
	{
		Transform ss = TransformUtil.getChildByName (transform, "i");
		ss.gameObject.SetActive (false);
		MainPopUpSys.instance.hideBack ();
		enableBtns (true);
	}
}
