using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Music and sound on/off, full-screen ads, the guide pages, the outro and the effects, through play/'s scene.</summary>
public class SoundTests {
	static string music() { return SoundManager.instance.currentSound; }

	static bool up(string name) { return GameObject.Find(name) != null && !GameConfig.isProgress; }

	static void toMap() {
		Assert.True(Host.click("btn1Start"));
		Assert.True(Play.until(() => up("windowLevel(Clone)"), 15));
	}

	/// <summary>Scrolls the level map up until the level's button shows, and enters it.</summary>
	static void enterFromMap(int level) {
		for (int i = 0; i < 300 && GameObject.Find("btn" + level) == null; i++) Host.drag(-20);
		Assert.True(Host.click("btn" + level));
		Assert.True(Play.until(() => up("player(Clone)"), 10));
	}

	[Fact]
	public void musicFollowsTheScreen() {
		Play.start();
		Assert.True(Play.until(() => music() == "SoundSY", 10));       // the title intro, played once
		Assert.True(Play.until(() => music() == "SoundMain", 10));
		PlayerPrefs.SetInt("newHand1", 1);
		PlayerPrefs.SetInt("level11", PlayerPerfsData.LEVEL_OPEN);
		Assert.True(Play.until(() => up("btn1Start"), 10));
		toMap();
		Assert.Equal("SoundMain", music());
		Host.key(KeyCode.Escape);
		Assert.True(Play.until(() => up("windowMain(Clone)"), 5));
		Assert.Equal("SoundMain", music());                              // the main screen keeps the track
		toMap();
		enterFromMap(1);
		Assert.Equal("SoundGame1", music());
		Play.toPlay();
		Host.pause();
		Assert.True(Play.until(() => Host.click("lisBtn"), 2));
		Assert.True(Play.until(() => up("windowLevel(Clone)"), 5));
		Assert.Equal("SoundMain", music());
		enterFromMap(11);
		Assert.Equal("SoundGame2", music());
		Assert.True(SoundManager.instance.isPlaying);
	}

	[Fact]
	public void soundOffSilencesMusicAndEffectsAndIsKept() {
		Play.toMain();
		Play.enterLevel(1);
		Play.toPlay();
		Host.pause();
		Assert.True(Play.until(() => Host.click("soundBtn"), 2));
		Assert.False(GameConfig.activeSound);
		Assert.Equal("SoundGame1", music());
		Assert.False(SoundManager.instance.isPlaying);
		Assert.True(GameObject.Find("soundBtn2") != null && GameObject.Find("soundBtn") == null);
		int played = SoundEffctManager.instance.playedSounds.Count;
		Host.click("playBtn");
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 5));
		Host.tap(300, 440);                                              // the charge and landing sounds
		Assert.True(Play.until(() => Play.egg().moveStatu != 0, 1));
		Host.wait(1);
		Assert.Equal(played, SoundEffctManager.instance.playedSounds.Count);
		Assert.Equal(0, SoundEffctManager.instance.channel1);

		string saved = File.ReadAllText("playerprefs.txt");              // the game started again
		Play.start();
		File.WriteAllText("playerprefs.txt", saved);
		Assert.True(Play.until(() => up("btn1Start"), 15));
		toMap();
		Assert.Equal("SoundMain", music());
		Assert.False(SoundManager.instance.isPlaying);
		Assert.Empty(SoundEffctManager.instance.playedSounds);
	}

	/// <summary>
	/// The level map and the game count as visits; every fifth one waits for a full-screen ad and opens
	/// when it closes. Back to the main screen with Escape is not counted.
	/// </summary>
	[Fact]
	public void anAdShowsOnceInFiveVisitsAndTheScreenOpensAfterIt() {
		Play.toMain();
		PlayerPrefs.SetInt("newHand1", 1);
		for (int visit = 1; visit <= 10; visit++) {
			Assert.True(Host.click("btn1Start"));
			bool ad = false;
			Assert.True(Play.until(() => {
				if (TapjoySample.instance.isShowingAd) {
					ad = true;
					Assert.Null(GameObject.Find("windowLevel(Clone)"));
				}
				return up("windowLevel(Clone)");
			}, 5));
			Assert.Equal(visit % 5 == 0, ad);
			Host.key(KeyCode.Escape);
			Assert.True(Play.until(() => up("windowMain(Clone)"), 5));
		}
	}

	/// <summary>
	/// Levels 1 to 4 each show their own page once; closing it starts the countdown, or from level 4
	/// (the skills unlocked) the shop. The pause panel's book pages through the pages up to the level's
	/// and returns to the countdown.
	/// </summary>
	[Fact]
	public void theGuideShowsTheLevelsPageAndTheBookPagesThroughThem() {
		for (int level = 1; level <= 4; level++) {
			Play.toMain();
			PlayerPrefs.SetInt("level" + level, PlayerPerfsData.LEVEL_OPEN);
			Play.enterLevel(level);
			Assert.True(Play.until(() => GameObject.Find("guide1(Clone)") != null, 3));
			Host.step();
			for (int k = 0; k < 4; k++) Assert.Equal(k == level - 1, GameObject.Find("guide_" + k) != null);
			Assert.True(Host.click("btnGo"));
			Host.step();
			Assert.Null(GameObject.Find("guide1(Clone)"));
			Assert.Equal(level == 4, GameObject.Find("windowShop") != null);
			Assert.Equal(level != 4, GameObject.Find("mov") != null);
		}
		Assert.True(Host.click("btnMainGame"));
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 5));
		Host.pause();
		Assert.True(Play.until(() => Host.click("bookBtn"), 2));
		for (int k = 0; k < 4; k++) {
			Host.step();
			Assert.NotNull(GameObject.Find("guide_" + k));
			Assert.True(Host.click("btnGo"));
		}
		Host.step();
		Assert.Null(GameObject.Find("guide1(Clone)"));
		Assert.NotNull(GameObject.Find("mov"));
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 5));
	}

	/// <summary>
	/// Winning level 40 (here a short one: its data cached as the loader caches it) and pressing
	/// Continue opens the outro: the music is back, the backdrop scrolls, and only after the movie a
	/// tap returns to the main screen.
	/// </summary>
	[Fact]
	public void theOutroAfterLevel40ReturnsToTheMainScreenOnATap() {
		Play.toMain();
		PlayerPrefs.SetInt("level40", PlayerPerfsData.LEVEL_OPEN);
		Play.useLevel(40, "<item subType='Capture0_0' x='0' y='-120'/><item subType='CaptureEnd' x='200' y='-290'/>");
		toMap();
		enterFromMap(40);
		Assert.Equal("SoundGame4", music());
		Play.toPlay();
		Host.tap(250, 440);
		Assert.True(Play.until(() => GameObject.Find("containueBtn") != null, 10));
		Assert.Equal("", music());                                      // stopped by the win
		Host.click("containueBtn");
		Assert.True(Play.until(() => up("windowPianwei(Clone)"), 5));
		Assert.Equal("SoundMain", music());
		Transform back = GameObject.Find("1back").transform;
		float y = back.position.y;
		Host.tap(300, 300);                                              // too early: the movie plays on
		Host.wait(1.5f);
		Assert.True(back.position.y < y - 100);
		Assert.True(up("windowPianwei(Clone)"));
		Host.wait(1.5f);
		Host.tap(300, 300);
		Assert.True(Play.until(() => up("windowMain(Clone)"), 5));
		Assert.Null(GameObject.Find("windowPianwei(Clone)"));
	}

	/// <summary>
	/// A coin taken in level 1: EggController.createEffect posts the gold effect to EventManager, and
	/// EffectManager spawns it where the coin was, until its clip ends; the landing spawns its own.
	/// </summary>
	[Fact]
	public void aCoinTakenSpawnsItsEffectWhichRemovesItself() {
		Play.toMain();
		Play.enterLevel(1);
		Play.toPlay();
		Host.wait(1);
		Host.tap(190, 440);
		Transform effects = GameObject.Find("EffectManager").transform;
		Assert.True(Play.until(() => GameObject.Find("goldEffect(Clone)") != null, 3));
		Assert.Equal(1, effects.childCount);
		Vector3 at = effects.GetChild(0).position;
		Assert.True(at.x == 208 && at.y == 288);
		Assert.True(Play.until(() => Play.egg().moveStatu == 0, 3));
		Host.step();
		Assert.NotNull(GameObject.Find("downEffect(Clone)"));
		Assert.True(Play.until(() => effects.childCount == 0, 1));
	}
}
