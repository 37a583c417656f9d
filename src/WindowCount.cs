/*
 * Shows the "Ready" overlay with the current level number before play resumes, dimming the
 * background behind it. Update hides the overlay on every frame unless the game status is
 * GAME_PAUSE, so it stays up only while paused. onEnd removes the overlay and dimming, re-enables
 * the HUD buttons and switches the status to GAME_PLAY.
 */
using UnityEngine;

public class WindowCount : MonoBehaviour {

	public static WindowCount instance;
	private GameObject uiLable;
	private float currentTime;
	public bool isFirst = true;

	void Start () {
		// The static instance is set in Start, so callers that run before this Start will not find
		// it.
		instance = this;
		uiLable =TransformUtil.getChildByName (this.transform, "uiLable").gameObject;
		hideCount ();
	}

	void Update () {
		if (GameConfig.gameStatu != GameStatuEnum.GAME_PAUSE) {
			hideCount();
		}
	}

	public void showCount(bool isShowSound)
	{
		MainPopUpSys.instance.showBack (200);
		// Centred on the camera, so the overlay appears wherever the view currently is.
		this.transform.position = new Vector3 (Camera.main.transform.position.x, Camera.main.transform.position.y, 0f);
		currentTime = Time.time;
		showWrod ();
		if (isShowSound) {
			// The sound waits 1 second.
			SoundEffctManager.instance.playEffectSoundDelay (1, 1f);
		}
	}

	public void hideCount()
	{
		uiLable.SetActive (false);
		TransformUtil.getChildByName (this.transform, "level").gameObject.SetActive (false);
		TransformUtil.getChildByName (this.transform, "mov").gameObject.SetActive (false);
	}

	private void showWrod()
	{
		uiLable.SetActive (true);
		TransformUtil.getChildByName (this.transform, "level").gameObject.SetActive (true);
		TransformUtil.getChildByName (this.transform, "mov").gameObject.SetActive (true);
		// The first showing plays "Ready" from its start; every later showing starts halfway
		// through (normalized time 0.5), giving a shorter countdown.
		float ss = isFirst ? 0f : 0.5f;
		if (isFirst) {
			isFirst = false;
		}
		Animator am = TransformUtil.getChildByName (this.transform, "mov").GetComponent ("Animator") as Animator;
		am.Play("Ready",-1,ss);
		am.speed = 1f;
		TextLable txt = uiLable.GetComponent ("TextLable") as TextLable;
		txt.initParam (TextLable.WORDTYPE.Ready, 32, 1f, 10000);
		txt.text = ScenceData.instance.currentLevelIndex + "";
	}

	public void onEnd()
	{
		hideCount ();
		MainPopUpSys.instance.hideBack ();
		GameObject uiContainer = GameObject.Find("downContainer");
		HPShower hp = uiContainer.GetComponent ("HPShower") as HPShower;
		hp.enableBtns (true);
		// Setting GAME_PLAY here also makes Update hide the overlay on every following frame.
		GameConfig.gameStatu = GameStatuEnum.GAME_PLAY;
	}
}
