/*
 * Level select screen. Escape returns to the main panel, and opening or closing the shop pauses or
 * resumes child actions, dims the background and toggles the buttons.
 */
using UnityEngine;

public class WindowLevel : WindowBase {

	void Start () {
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			onBack();
		}
	}

	public void onBack()
	{
		WindowManager.WinManager.startPopPannel(WindowManager.winEnum.main);
	}

	public void onshowShop()
	{
		// Child animations are stopped and input disabled before the game panel is requested, so
		// nothing behind it reacts.
		BroadcastMessage ("stopActoin");
		enableBtns (false);
		MainPopUpSys.instance.showBack (100);
		WindowManager.WinManager.startPopPannel(WindowManager.winEnum.game);
	}

	public void onHideShop()
	{
		BroadcastMessage ("startAction");
		MainPopUpSys.instance.hideBack ();
		Transform uiShop = TransformUtil.getChildByName(this.transform, "windowShop");
		uiShop.gameObject.SetActive (false);

		enableBtns (true);
	}
}
