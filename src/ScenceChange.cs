/*
 * Plays the animated transition between screens. A child named "Scence" is grown from scale 0
 * while spinning to cover the view, then shrunk back to uncover the next one, and the "logo" child
 * is visible only while the scale is above a third of its end value. showIndex works as a small
 * state machine read by Update. startShowWin starts the grow, and showEnd then asks WindowManager
 * to swap panels with doPopPannel. startHideWin starts the shrink, and hideEnd then calls popOver.
 * Start also plays the company intro, and onStartMain starts loading the config.
 */
using UnityEngine;
using System.Collections;

public class ScenceChange : MonoBehaviour {
	Transform back;
	Transform logo;
	Transform company;
	Transform mm;
	private float currentScale;
	private bool isStart = false;
	/// <summary>
	/// Target scale of the grow phase. The logo threshold is derived from it: 3.5 / 3 ≈ 1.17.
	/// </summary>
	float sceleEnd = 3.5f;
	float speed = 10f;

	/// <summary>
	/// 0 = growing, 1 = idle, 2 = shrinking, -1 = finished. Starts idle so nothing animates until
	/// startShowWin or startHideWin is called.
	/// </summary>
	int showIndex = 1;


	void Start ()
	{
		back = transform.FindChild ("Scence");
		logo = transform.FindChild ("logo");
		transform.position = new Vector3 (300f, GameConfig.screenHeight/2f, 0f);
		// Scale units per second; 3.5 / 0.5 = 7, so a full shrink from 3.5 takes about half a
		// second.
		speed = sceleEnd / 0.5f;
		currentScale = back.transform.localScale.x;
		playMovieCompany();
	}

	void playMovieMM()
	{
		mm = transform.FindChild ("mm");
		mm.gameObject.SetActive (true);
		(mm.GetComponent ("Animator") as Animator).Play ("company", -1 ,0);
	}

	public void playMovieCompany()
	{
		company = transform.FindChild ("company");
		company.gameObject.SetActive (true);
		(company.GetComponent ("Animator") as Animator).Play ("company", -1 ,0);
	}

	void Update () {
		switch (showIndex) {
		case 0:
			showMov ();
			break;
		case 1:
			break;
		case 2:
			hideMov ();
			break;
		}
	}

	public void onStartMain()
	{
		// The flag makes the config load start at most once, however many times this is triggered.
		if (!isStart) {
			isStart = true;
			WindowLoadConfig wl = this.GetComponent ("WindowLoadConfig") as WindowLoadConfig;
			wl.enabled = true;
			wl.startLoadXMl ();
		}
	}

	void showMov()
	{
		if (currentScale < sceleEnd) {
			// Scale is not clamped here, so the last frame may overshoot 3.5 slightly before
			// showEnd runs on the next frame.
			currentScale += speed * Time.deltaTime;
			back.transform.localScale = new Vector3 (currentScale, currentScale, 1);
			// Spins at 360 degrees per second, matched by the opposite spin in hideMov.
			back.localEulerAngles = new Vector3 (back.localEulerAngles.x, back.localEulerAngles.y, back.localEulerAngles.z + 360 * Time.deltaTime);
			if((currentScale >= sceleEnd / 3) &&(!logo.gameObject.activeSelf))
			{
				logo.gameObject.SetActive(true);
			}
		} else {
			showEnd();
		}
	}

	private void showEnd()
	{
		WindowManager.WinManager.resetCamera ();
		resetPosition ();
		// Back to idle before the panel swap, so Update stops calling showMov.
		showIndex = 1;
		WindowManager.WinManager.doPopPannel();
	}

	public IEnumerator startHideWin()
	{
		// The state change is deferred to the end of the current frame before the shrink begins.
		yield return new WaitForEndOfFrame();
		speed = sceleEnd / 0.5f;
		showIndex = 2;
	}

	void hideMov()
	{
		if (currentScale > 0) {
			currentScale -= speed * Time.deltaTime;
			// Clamping to 0 lets the next frame see currentScale > 0 as false and reach hideEnd.
			if(currentScale <0)
			{
				currentScale = 0;
			}
			back.transform.localScale = new Vector3(currentScale , currentScale , 1);
			back.localEulerAngles = new Vector3 (back.localEulerAngles.x, back.localEulerAngles.y, back.localEulerAngles.z - 360 * Time.deltaTime);
			if((currentScale <= sceleEnd / 3)&&(logo.gameObject.activeSelf))
			{
				logo.gameObject.SetActive(false);
			}
		} else {
			hideEnd();
		}
	}

	private void hideEnd()
	{
		if(company.gameObject.activeSelf)
		{
			company.gameObject.SetActive(false);
		}
		showIndex = -1;
		WindowManager.WinManager.popOver();
	}

	public void startShowWin()
	{
		resetPosition ();
		showIndex = 0;
		currentScale = 0;
		// 3.5 / 0.7 = 5 units per second, so the grow takes about 0.7 s; the logo appears after
		// roughly 0.23 s.
		speed = sceleEnd / 0.7f;
		logo.gameObject.SetActive (false);
		back.transform.localScale = new Vector3 (currentScale, currentScale, 1);
	}

	private void resetPosition()
	{
		this.transform.position = new Vector3( GameConfig.screenWidth/2f, Camera.main.transform.position.y, 0);
	}
}
