/*
 * Checks the stored rules the play screens rely on, each test starting a fresh game through Play
 * and driving it with Host. The win and next helpers form a cycle. win forces GAME_WIN with a
 * chosen heart count and waits for the win panel. next must follow it: it continues to the map and
 * enters a level in play, so wins can be chained.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;
using Xunit;

/// <summary>The rules of the written classes that the jobs rest on (stars, config, level bands, prices).</summary>
public class RulesTests {
	static XmlDocument xml(string text) {
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(text);
		return doc;
	}

	/// <summary>From play, the win as the win movie ends it (gameStatu 4), with the given hearts left.</summary>
	static void win(int hearts) {
		// Hearts are set before the status changes because the test then reads them back as the
		// level's stored stars.
		CharactorDATA.heartNum = hearts;
		GameConfig.gameStatu = GameStatuEnum.GAME_WIN;
		Assert.True(Play.until(() => GameObject.Find("containueBtn") != null, 10));
	}

	/// <summary>Continue to the map, wait for its progress chain to end, then play the level.</summary>
	static void next(int level) {
		Assert.True(Host.click("containueBtn"));
		// Waiting for showUnlock to return to -1 lets the map's unlock movie finish before the
		// level button is clicked.
		Assert.True(Play.until(() => GameObject.Find("windowLevel(Clone)") != null && !GameConfig.isProgress && GameConfig.showUnlock == -1, 15));
		Assert.True(Host.click("btn" + level));
		Assert.True(Play.until(() => GameObject.Find("player(Clone)") != null && !GameConfig.isProgress, 10));
		Play.toPlay();
	}

	[Fact]
	public void aWinKeepsTheBestStarsUnlocksTheNextLevelOnceAndSavesNoNegativeStars() {
		Play.toMain();
		Play.enterLevel(1);
		Play.toPlay();
		win(3);
		Assert.Equal(3, PlayerPerfsData.getLevelStars(1));
		Assert.Equal(PlayerPerfsData.LEVEL_OPEN, PlayerPerfsData.getLevelStars(2));
		Assert.Equal(1, GameConfig.showUpdateStars);
		Assert.Equal(2, GameConfig.showUnlock);
		next(1);
		// A worse replay of level 1 keeps 3 stars, since 1 is less than the stored 3, and queues
		// neither movie, so both flags stay -1.
		win(1);
		Assert.Equal(3, PlayerPerfsData.getLevelStars(1));
		Assert.Equal(PlayerPerfsData.LEVEL_OPEN, PlayerPerfsData.getLevelStars(2));
		Assert.Equal(-1, GameConfig.showUpdateStars);
		Assert.Equal(-1, GameConfig.showUnlock);
		next(2);
		// Negative hearts are saved as 0 stars. The first win of level 2 queues its star movie (2)
		// and unlocks level 3.
		win(-1);
		Assert.Equal(0, PlayerPerfsData.getLevelStars(2));
		Assert.Equal(2, GameConfig.showUpdateStars);
		Assert.Equal(3, GameConfig.showUnlock);
	}

	[Fact]
	public void configIsReadWhateverTheCultureWithMissingAttributesAsZero() {
		Play.start();
		CultureInfo culture = CultureInfo.CurrentCulture;
		// Under de-DE the comma is the decimal separator, so this proves the dotted values parse
		// the same in any culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try {
			GameConfig.initConfig(xml("<config><charactor speedNum='1234.5' crushNum='600'/><sound on='1'/>"
				+ "<game gravity='1500'/><floor speed='1400.25'/><win mx='7'/></config>"));
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
		Assert.True(GameConfig.isInited);
		Assert.Equal(1234.5f, CharactorDATA.speedNum);
		Assert.Equal(600f, CharactorDATA.crushNum);
		Assert.Equal(0f, CharactorDATA.bottomSpeedNum);
		Assert.Equal(1500f, GameConfig.gravity);
		Assert.Equal(1400.25f, GameConfig.tanSpeed);
		Assert.Equal(7f, GameConfig.winMax);
	}

	[Fact]
	public void levelItemsAreGroupedInto400UnitBandsThatTheLevelBuilds() {
		Play.toMain();
		// Items at y -120 and -399 fall in band 0, -400 starts band 1 and -1250 falls in band 3,
		// leaving band 2 empty: hence {2, 1, 0, 1}.
		Play.useLevel(1, "<item subType='Capture0_0' x='0' y='-120'/><item subType='Capture1_1' x='100' y='-399'/>"
			+ "<item subType='Capture1_1' x='200' y='-400'/><item subType='Capture1_1' x='300' y='-1250'/>");
		Play.enterLevel(1);
		int[] floors = new int[4];
		foreach (Transform c in GameObject.Find("2stuff").transform) {
			CaptureCo co = c.GetComponent("CaptureCo") as CaptureCo;
			foreach (Transform f in c.Find("floor")) {
				Assert.Equal(co.showIndex, Mathf.FloorToInt(f.position.y / 400));
				floors[co.showIndex]++;
			}
		}
		Assert.Equal(new[] { 2, 1, 0, 1 }, floors);
	}

	[Fact]
	public void eachItemCostsItsGoldPriceOrATenthInDiamonds() {
		int[] prices = { 500, 200, 300, 200, 200, 300, 100, 100, 100 };
		Play.toMain();
		PlayerPerfsData.setNewHandType(4);
		Play.enterLevel(1);
		Assert.True(Play.until(() => Host.click("btnGo"), 10));
		for (int i = 0; i < 9; i++) {
			PlayerPerfsData.addGold(prices[i]);
			// Exactly one gold price and a tenth in diamonds are given, so both buys succeed only
			// at those prices, leaving both balances at 0.
			PlayerPerfsData.addDiamon(prices[i] / 10);
			Assert.True(Play.until(() => Host.click(i.ToString()) && GameObject.Find("buyUI") != null, 5));
			Assert.True(Host.click("buyGold"));
			Assert.True(Host.click("buyDiamon"));
			Assert.Equal(0, PlayerPerfsData.getGold());
			Assert.Equal(0, PlayerPerfsData.getDiamon());
			Assert.Equal(2, PlayerPerfsData.getItemNum(i));
			Assert.True(Host.click("buyUse"));
		}
	}
}
