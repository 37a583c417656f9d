using System;
using UnityEngine;
using Xunit;

/// <summary>Playing a level (countdown, taps, win, fail, pause) and the jump rules, through play/'s scene.</summary>
public class PlayTests {
	const string narrowStart = "<item subType=\"Capture1_1\" x=\"250\" y=\"-120\"/>";

	static bool active(string name) {
		return GameObject.Find(name) != null;
	}

	/// <summary>Level 1 in play, with the given items in place of its file (null: level1.xml).</summary>
	static EggController play(string items = null) {
		Play.toMain();
		if (items != null) Play.useLevel(1, items);
		Play.enterLevel(1);
		Play.toPlay();
		return Play.egg();
	}

	/// <summary>Waits for the launch that follows a tap (the charge on the ground, at once in the air).</summary>
	static bool launched(EggController egg) {
		return Play.until(() => egg.moveStatu != EggController.STATUE_STAND, 1);
	}

	static bool landed(EggController egg) {
		return Play.until(() => egg.moveStatu == EggController.STATUE_STAND, 5);
	}

	/// <summary>Jumps up and to the right, past the narrow start floor, whenever the egg stands, until done.</summary>
	static bool fallUntil(Func<bool> done) {
		return Play.until(() => {
			if (done()) return true;
			if (Play.egg().moveStatu == EggController.STATUE_STAND) Host.tap(400, 443);
			return done();
		}, 30);
	}

	[Fact]
	public void guideThenReadyCountdownStartsPlay() {
		Play.toMain();
		Play.enterLevel(1);
		Assert.True(Play.until(() => active("guide1(Clone)"), 3));
		Assert.Equal(GameStatuEnum.GAME_PAUSE, GameConfig.gameStatu);
		Assert.True(Host.click("btnGo"));
		// Skills still locked: no shop, the countdown runs and its clip event doGo starts play.
		Assert.False(active("windowShop"));
		Assert.True(active("mov"));
		Assert.Equal(GameStatuEnum.GAME_PAUSE, GameConfig.gameStatu);
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 3));
		Assert.False(active("mov"));
		Assert.True((GameObject.Find("btnPause").GetComponent("ButtonBase") as ButtonBase).btnEnable);
	}

	/// <summary>Enters level 5 from the pause panel's level map (the game must be in play).</summary>
	static void toLevel5() {
		Host.pause();
		Assert.True(Play.until(() => Host.click("lisBtn"), 2));
		Assert.True(Play.until(() => active("btn5") && !GameConfig.isProgress, 10));
		Assert.True(Host.click("btn5"));
		Assert.True(Play.until(() => active("player(Clone)") && !GameConfig.isProgress, 10));
	}

	[Fact]
	public void guideAndLaterLevelsOpenTheShopOnceSkillsAreOpenElseCountDown() {
		Play.toMain();
		PlayerPerfsData.setNewHandType(4);
		PlayerPerfsData.unlockLevel(5);
		Play.enterLevel(1);
		Assert.True(Play.until(() => Host.click("btnGo"), 3));
		Assert.True(Play.until(() => active("windowShop"), 1));
		Assert.False(active("mov"));
		Assert.True(Host.click("btnMainGame"));
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 3));

		// Level 5 has no guide: the shop opens by itself, and its btnMainGame counts down.
		toLevel5();
		Assert.True(active("windowShop"));
		Assert.False(active("mov"));
		Assert.False(active("guide1(Clone)"));
		Assert.Equal(5, ScenceData.instance.currentLevelIndex);
		Assert.True(Host.click("btnMainGame"));
		Assert.True(active("mov"));
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 3));

		// With skills locked the countdown starts at once.
		PlayerPrefs.SetInt("newHand4", 0);
		toLevel5();
		Assert.False(active("windowShop"));
		Assert.True(active("mov"));
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 3));
	}

	[Fact]
	public void tapChargesThenLaunchesTowardTheTap() {
		EggController egg = play();
		Vector3 at = egg.transform.position;
		Host.tap(250, 440);
		Assert.Equal(MovieEgg.EggMOVEnum.pre, egg.eggMovie.statue);
		Assert.Equal(EggController.STATUE_STAND, egg.moveStatu);
		Assert.True(launched(egg));
		// Launched toward the tap: speedNum along the angle across, the fixed speedNum up (isFixUpSpeed);
		// one frame of damping has passed.
		float a = Mathf.Atan2(440 - at.y, 250 - at.x);
		Assert.Equal(CharactorDATA.speedNum * Mathf.Cos(a) * 0.98f, egg.horizontalSpeed, 1);
		Assert.Equal(CharactorDATA.speedNum, GameConfig.ySpeed);
		Assert.True(landed(egg));
		Assert.Equal(288f, egg.getStand().transform.position.y);
		Assert.Equal(311f, egg.transform.position.y);
	}

	[Fact]
	public void winSavesTheHeartsAsStarsUnlocksAndContinuesToTheMap() {
		EggController egg = play(narrowStart + "<item subType=\"CaptureEnd\" x=\"158\" y=\"-288\"/>");
		egg.onHurt();
		Host.tap(250, 440);
		Assert.True(Play.until(() => active("animationWin(Clone)"), 3));
		Assert.False(active("player(Clone)"));
		Assert.True(Play.until(() => active("pannelWin"), 3));
		Assert.Equal(GameStatuEnum.GAME_WIN, GameConfig.gameStatu);
		Assert.Equal(2, PlayerPerfsData.getLevelStars(1));
		Assert.Equal(8, PlayerPerfsData.getLevelStars(2));
		Assert.Equal(1, GameConfig.showUpdateStars);
		Assert.Equal(2, GameConfig.showUnlock);
		// The reveal: two hearts play ZB and ZJ, not YB, then the buttons.
		Assert.True(Play.until(() => active("containueBtn"), 5));
		Assert.True(active("ZJ"));
		Assert.False(active("YB"));
		Assert.True(active("replayBtn"));
		Assert.True(Host.click("containueBtn"));
		Assert.True(Play.until(() => active("windowLevel(Clone)") && !GameConfig.isProgress, 10));
		Assert.Equal(2, ScenceData.instance.currentLevelIndex);
	}

	[Fact]
	public void failAfterTheLastHeartCountsTheLossAndReplays() {
		play(narrowStart);
		Assert.True(fallUntil(() => active("animationFail(Clone)")));
		Assert.Equal(0, CharactorDATA.heartNum);
		Assert.True(Play.until(() => active("pannelFail"), 3));
		Assert.Equal(GameStatuEnum.GAME_FAIL, GameConfig.gameStatu);
		Assert.Equal(1, PlayerPrefs.GetInt("lossCount", 0));
		Assert.True(Play.until(() => Host.click("replayBtn"), 2));
		Assert.True(Play.until(() => active("player(Clone)") && !GameConfig.isProgress, 10));
		Assert.Equal(3, CharactorDATA.heartNum);
		Assert.Equal(1, ScenceData.instance.currentLevelIndex);
	}

	[Fact]
	public void pauseButtonAndBackgroundPauseOpenThePanelAndResumeCountsDown() {
		EggController egg = play();
		Assert.True(Host.click("btnPause"));
		// A press on the button is no jump.
		Assert.NotEqual(MovieEgg.EggMOVEnum.pre, egg.eggMovie.statue);
		Assert.Equal(GameStatuEnum.GAME_PAUSE, GameConfig.gameStatu);
		Assert.True(Play.until(() => active("pannelPause"), 1));
		Assert.True(active("soundBtn"));
		Assert.True(Play.until(() => Host.click("soundBtn"), 1));
		Assert.True(active("soundBtn2"));
		Assert.False(active("soundBtn"));
		Assert.False(PlayerPerfsData.getActivitySound());
		Assert.True(Host.click("playBtn"));
		Assert.False(active("pannelPause"));
		Assert.True(active("mov"));
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 3));

		// The app sent to the background, then the guide book, whose close counts down again.
		Host.pause();
		Assert.Equal(GameStatuEnum.GAME_PAUSE, GameConfig.gameStatu);
		Assert.True(active("pannelPause"));
		Assert.True(Play.until(() => Host.click("bookBtn"), 1));
		Assert.True(Play.until(() => Host.click("btnGo"), 1));
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 3));

		Host.pause();
		Assert.True(Play.until(() => Host.click("lisBtn"), 1));
		Assert.True(Play.until(() => active("windowLevel(Clone)") && !GameConfig.isProgress, 10));
	}

	[Fact]
	public void twoLaunchesPerLandingAndNoAirLaunchUnderTheJumpLock() {
		EggController egg = play();
		Assert.True(PlayerPerfsData.getJumpLock());
		Host.tap(250, 440);
		Assert.True(launched(egg));
		Host.tap(600, egg.transform.position.y + 100);
		Assert.Equal(1, egg.uptype);
		Assert.True(egg.horizontalSpeed < 0);
		Assert.True(landed(egg));

		PlayerPerfsData.setNewHandType(2);
		Host.tap(100, 600);
		Assert.True(launched(egg));
		Host.tap(600, egg.transform.position.y + 100);
		Assert.Equal(2, egg.uptype);
		Assert.True(egg.horizontalSpeed > 0);
		// A third launch waits for the next landing.
		Host.tap(0, egg.transform.position.y + 100);
		Assert.True(egg.horizontalSpeed > 0);
		Assert.True(landed(egg));
		Assert.Equal(0, egg.uptype);
	}

	[Fact]
	public void wallBounceTurnsTheEggBackWithTheCrushSpeed() {
		EggController egg = play();
		Host.tap(600, 443);
		Assert.True(launched(egg));
		Assert.True(Play.until(() => egg.horizontalSpeed < 0, 2));
		Assert.Equal(550f, egg.transform.position.x);
		Assert.Equal(CharactorDATA.crushNum, egg.upSpeed);
		Assert.Equal(EggController.STATUE_UP, egg.moveStatu);
		// The bounce's effect is turned toward the right wall.
		Host.step();
		bool turned = false;
		foreach (Transform e in GameObject.Find("EffectManager").transform) turned |= e.eulerAngles.z == 90;
		Assert.True(turned);
	}

	[Fact]
	public void bottomRelaunchCostsAHeartButNotWhileInvincible() {
		EggController egg = play(narrowStart);
		// Relaunched upward from the line bottomHightNum above the view's lower edge.
		Func<bool> atBottom = () => Mathf.Abs(egg.transform.position.y - (GameConfig.bottomHightNum + egg.bottomY
			+ Camera.main.transform.position.y - Camera.main.orthographicSize)) < 0.01f;
		Assert.True(fallUntil(atBottom));
		Assert.Equal(2, CharactorDATA.heartNum);
		Assert.Equal(EggController.STATUE_UP, egg.moveStatu);
		Assert.Equal(CharactorDATA.bottomSpeedNum, egg.upSpeed);

		BufferManager.manager.addBuffer(BufferManager.BUFFER_TYPE.Invincible);
		Host.step();
		Assert.True(fallUntil(atBottom));
		Assert.Equal(2, CharactorDATA.heartNum);
	}
}
