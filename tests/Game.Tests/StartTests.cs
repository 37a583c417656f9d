using UnityEngine;
using Xunit;

/// <summary>Issue 3: the game start, the main screen and the start button, through play/'s scene.</summary>
public class StartTests {
	static bool mainUp() {
		return GameObject.Find("windowMain(Clone)") != null && !GameConfig.isProgress;
	}

	[Fact]
	public void startLoadsTheConfigAndOpensTheMainScreen() {
		Play.start();
		Assert.True(GameConfig.isProgress);
		Assert.True(Play.until(mainUp, 10));
		Assert.Equal(1000f, CharactorDATA.speedNum);
		Assert.Equal(600f, CharactorDATA.crushNum);
		Assert.Equal(1200f, CharactorDATA.bottomSpeedNum);
		Assert.Equal(2000f, GameConfig.gravity);
		Assert.Equal(1400f, GameConfig.tanSpeed);
		Assert.Null(GameObject.Find("company"));
	}

	[Fact]
	public void reachesPlayInLevelOne() {
		Play.toMain();
		Play.enterLevel(1);
		Play.toPlay();
		Assert.Equal(1, ScenceData.instance.currentLevelIndex);
	}
}
