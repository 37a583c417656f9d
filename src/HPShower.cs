using UnityEngine;

/// <summary>
/// In-game HUD on "downContainer": the hearts left (heart1..heart3), the gold ("txtGold") and the
/// pause button ("btnPause"). Its buttons are enabled when the Ready countdown ends. It also ends a
/// game whose hearts have run out with the fail movie.
/// </summary>
public class HPShower : WindowBase {
	private GameObject failMovie;

	void Start(){
		addBtn("btnPause", "onPause");
		enableBtns(false);
		showGold();
		showHearts();
	}

	void Update(){
		showHearts();
		// Checked after EggController.onHurt has taken the last heart; the movie's end event
		// (MovieFail.onMovieEnd) then sets status 3 and WindowENd opens the fail panel.
		if(GameConfig.gameStatu == GameStatuEnum.GAME_PLAY && CharactorDATA.heartNum <= 0 && failMovie == null){
			showFail();
		}
	}

	/// <summary>
	/// Receiver of the "showGold" broadcast (a coin picked up, an item bought).
	/// </summary>
	public void showGold(){
		TextLable txt = TransformUtil.getChildByName(this.transform, "txtGold").GetComponent("TextLable") as TextLable;
		txt.initParam(TextLable.WORDTYPE.GOLD, 16, 0.8f, 50, true);
		txt.text = PlayerPerfsData.getGold().ToString();
	}

	private void showHearts(){
		for(int i = 1; i <= 3; i++){
			TransformUtil.getChildByName(this.transform, "heart" + i).gameObject.SetActive(CharactorDATA.heartNum >= i);
		}
	}

	/// <summary>
	/// Pauses a running game: status 2 with isShowPause makes WindowENd open the pause panel, whose
	/// resume runs the countdown, which enables these buttons again.
	/// </summary>
	private void onPause(){
		if(GameConfig.gameStatu != GameStatuEnum.GAME_PLAY){
			return;
		}
		enableBtns(false);
		GameConfig.gameStatu = GameStatuEnum.GAME_PAUSE;
		GameConfig.isShowPause = true;
	}

	/// <summary>
	/// Replaces the live player with the fail movie, at the same parent, local position and facing,
	/// as BaseCapture.showAnimationWin does with the win movie.
	/// </summary>
	private void showFail(){
		GameObject olp = GameObject.Find("player(Clone)");
		if(olp == null){
			return;
		}
		BufferManager.manager.clearBuffer();
		Transform rep = olp.transform.parent;
		Vector3 lpos = olp.transform.localPosition;
		float scx = olp.transform.localScale.x;
		Object.Destroy(olp);
		GameObject pre = Resources.Load("pre/animationFail") as GameObject;
		failMovie = Instantiate(pre) as GameObject;
		failMovie.transform.parent = rep;
		failMovie.transform.localPosition = lpos;
		failMovie.transform.localScale = new Vector3(scx, 1, 1);
	}
}
