using UnityEngine;
using Xunit;

/// <summary>The level map's buttons, stars, locks, the unlock chain after a win and scrolling.</summary>
public class MapTests {
	static ButtonLevel button(int level) {
		return GameObject.Find("btn" + level).GetComponent("ButtonLevel") as ButtonLevel;
	}

	static bool mapUp() {
		return GameObject.Find("windowLevel(Clone)") != null && !GameConfig.isProgress;
	}

	/// <summary>Lit stars of a cleared level's button, or -1 when it shows no stars.</summary>
	static int litStars(ButtonLevel b) {
		Transform stars = b.transform.Find("Animation").Find("levelStars(Clone)");
		if (stars == null) return -1;
		int lit = 0;
		for (int k = 1; k <= 3; k++) {
			GameObject s = stars.Find("star" + k).gameObject;
			Assert.True(s.activeSelf);
			if ((s.GetComponent("SpriteRenderer") as SpriteRenderer).material.color.r == 1) lit++;
		}
		return lit;
	}

	/// <summary>From a level in play, the win with the given hearts (gameStatu 4, as the win movie's end sets it), then Continue to the map.</summary>
	static void winTo(int hearts) {
		CharactorDATA.heartNum = hearts;
		GameConfig.gameStatu = GameStatuEnum.GAME_WIN;
		Assert.True(Play.until(() => Host.click("containueBtn"), 10));
		Assert.True(Play.until(() => GameObject.Find("windowLevel(Clone)") != null, 10));
		Host.step();
	}

	[Fact]
	public void eachButtonShowsItsStoredStarsOrLock() {
		Play.start();
		for (int lv = 2; lv <= 5; lv++) PlayerPerfsData.setLevelStar(lv, lv - 2);
		PlayerPerfsData.unlockLevel(6);
		PlayerPerfsData.setNewHandType(1);
		Assert.True(Play.until(() => Host.click("btn1Start"), 15));
		Assert.True(Play.until(mapUp, 10));
		Assert.Equal(TextureEnum.IMGLink.levelBtn3, button(1).ty);
		Assert.Equal(-1, litStars(button(1)));
		for (int lv = 2; lv <= 5; lv++) {
			Assert.Equal(TextureEnum.IMGLink.levelBtn2, button(lv).ty);
			Assert.Equal(lv - 2, litStars(button(lv)));
		}
		Assert.Equal(TextureEnum.IMGLink.levelBtn3, button(6).ty);
		Assert.Equal(TextureEnum.IMGLink.levelBtn, button(7).ty);
		Assert.Equal(-1, litStars(button(7)));
		// A locked level refuses the click; an open one starts the game.
		Assert.True(Host.click("btn7"));
		Play.until(() => GameConfig.isProgress, 1);
		Assert.False(GameConfig.isProgress);
		Assert.True(Host.click("btn6"));
		Assert.True(Play.until(() => GameObject.Find("windowGame(Clone)") != null, 5));
		Assert.Equal(6, ScenceData.instance.currentLevelIndex);
	}

	[Fact]
	public void aWinPlaysTheNewStarsThenTheUnlockAndFreesTheMap() {
		Play.toMain();
		Play.enterLevel(1);
		Play.toPlay();
		winTo(2);
		Assert.Equal(1, GameConfig.showUpdateStars);
		Assert.Equal(2, GameConfig.showUnlock);
		// Until their movies play, level 1 shows open and level 2 locked.
		Assert.Equal(TextureEnum.IMGLink.levelBtn, button(2).ty);
		Assert.Equal(TextureEnum.IMGLink.levelBtn3, button(1).ty);
		// The new stars come first; then level 2's road starts (RoadMovie names its first star "0/84").
		Assert.True(Play.until(() => GameObject.Find("0/84") != null, 10));
		Assert.Equal(2, litStars(button(1)));
		Assert.Equal(TextureEnum.IMGLink.levelBtn, button(2).ty);
		Assert.True(Play.until(() => !GameConfig.isProgress, 10));
		Assert.Equal(TextureEnum.IMGLink.levelBtn3, button(2).ty);
		Assert.Equal(-1, GameConfig.showUnlock);
		Assert.Equal(-1, GameConfig.showUpdateStars);
		Assert.True(Host.click("btn2"));
		Assert.True(Play.until(() => GameObject.Find("windowGame(Clone)") != null, 5));
	}

	[Fact]
	public void dragScrollsWithinTheMapAndOnlyOnScreenButtonsAreActive() {
		Play.toMain();
		PlayerPerfsData.setNewHandType(1);
		Assert.True(Host.click("btn1Start"));
		Assert.True(Play.until(mapUp, 10));
		Transform world = GameObject.Find("WorldContainer").transform;
		Host.drag(300);
		Host.wait(1);
		Assert.Equal(0f, world.position.y);
		Assert.NotNull(GameObject.Find("btn1"));
		Assert.Null(GameObject.Find("btn9"));
		// A fling of 100 runs on for half a second, slowing from 3000 a second to a stop.
		Host.drag(-100);
		Host.wait(1);
		Assert.InRange(world.position.y, -830, -800);
		Host.drag(-100000);
		Host.wait(1);
		float bottom = -1204f * 4 + GameConfig.screenHeight;
		Assert.Equal(bottom, world.position.y);
		Assert.Null(GameObject.Find("btn1"));
		Assert.NotNull(GameObject.Find("btn40"));
		Host.key(KeyCode.Escape);
		Assert.True(Play.until(() => GameObject.Find("windowMain(Clone)") != null && !GameConfig.isProgress, 10));
	}
}
