using System;
using UnityEngine;
using Xunit;

/// <summary>The in-game shop, the items used as buffs through the skill button, and buying diamonds.</summary>
public class ShopTests {
	/// <summary>
	/// A player with level 4 open and the given money enters level 4: its guide unlocks the skills
	/// (and gives one item 0), and closing it opens the shop.
	/// </summary>
	static void toShop(int gold, int diamonds) {
		Play.toMain();
		PlayerPrefs.SetInt("level4", PlayerPerfsData.LEVEL_OPEN);
		PlayerPerfsData.addGold(gold);
		PlayerPerfsData.addDiamon(diamonds);
		Play.enterLevel(4);
		Assert.True(Play.until(() => Host.click("btnGo"), 5));
		Assert.True(Play.until(() => GameObject.Find("windowShop") != null, 2));
	}

	static string text(string parent, string child) {
		Transform p = GameObject.Find(parent).transform;
		return (TransformUtil.getChildByName(p, child).GetComponent("TextLable") as TextLable).text;
	}

	static bool up(string name) { return GameObject.Find(name) != null; }

	static void click(string name) {
		Assert.True(Host.click(name));
		Host.wait(0.2f);
	}

	[Fact]
	public void buysWithGoldAndDiamondsEquipsAndUsesTheItem() {
		toShop(600, 25);
		Assert.True((GameObject.Find("1").GetComponent("ButtonShopItem") as ButtonShopItem).btnEnable);
		click("1");                                   // invincibility: 200 gold or 20 diamonds
		Assert.True(up("buyUI"));
		click("buyGold");
		Assert.Equal(400, PlayerPerfsData.getGold());
		Assert.Equal(1, PlayerPerfsData.getItemNum(1));
		Assert.Equal("400", text("downContainer", "txtGold"));
		click("buyDiamon");
		Assert.Equal(5, PlayerPerfsData.getDiamon());
		Assert.Equal(400, PlayerPerfsData.getGold());
		Assert.Equal(2, PlayerPerfsData.getItemNum(1));
		Assert.Equal("2", text("1", "num"));
		click("buyUse");
		Assert.False(up("buyUI"));
		Assert.Equal(1, PlayerPerfsData.getCurrentItemIndex());
		Assert.Equal("2", text("btnSkill", "skillNum"));

		click("btnMainGame");
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 5));
		click("btnSkill");
		Assert.Equal(1, PlayerPerfsData.getItemNum(1));
		Assert.Equal("1", text("btnSkill", "skillNum"));
		Assert.True(up("InincibleBuffer(Clone)"));
		Assert.True(Play.egg().isInvicible);
	}

	[Fact]
	public void tooLittleMoneyOpensTheDiamondShopWhereOnlyAPaidPackAddsDiamonds() {
		toShop(499, 49);
		click("0");                                   // the rocket: 500 gold or 50 diamonds
		click("buyGold");
		Assert.True(up("content"));
		Assert.Equal(499, PlayerPerfsData.getGold());
		Assert.Equal(1, PlayerPerfsData.getItemNum(0));   // the one the level 4 guide gave
		click("ico2");                                // unpaid: the shop opens again, nothing added
		Assert.True(up("content"));
		Assert.Equal(49, PlayerPerfsData.getDiamon());
		click("btnOK");
		Assert.False(up("content"));
		click("buyDiamon");
		Assert.True(up("content"));
		Assert.Equal(49, PlayerPerfsData.getDiamon());
		Assert.Equal(1, PlayerPerfsData.getItemNum(0));

		// A paid pack and a purchase with diamonds: the top bar follows, and every refresh has a receiver.
		Assert.Equal("49", text("upUI", "txtDiamon"));
		var lines = new System.Collections.Generic.List<string>();
		Host.log = lines.Add;
		Host.payAnswersOK = true;
		click("ico3");                                // paid: 120 diamonds
		Assert.True(up("content"));
		Assert.Equal(169, PlayerPerfsData.getDiamon());
		Assert.Equal("169", text("upUI", "txtDiamon"));
		click("btnOK");
		click("buyDiamon");
		Host.log = s => Console.Out.WriteLine(s);
		Assert.False(up("content"));
		Assert.Equal(119, PlayerPerfsData.getDiamon());
		Assert.Equal(2, PlayerPerfsData.getItemNum(0));
		Assert.Equal("119", text("upUI", "txtDiamon"));
		Assert.DoesNotContain(lines, l => l.Contains("has no receiver"));
	}

	/// <summary>
	/// Each buff in a new game, from the start floor of level 8 (whose floors the spring shoes cannot
	/// climb to the end): the item equipped and used from the skill button (the reversed controls have
	/// no item: MovieFrog adds them). It shows its effect, then ends on its own, in play (the egg not
	/// replaced by the win movie), and undoes it.
	/// </summary>
	[Fact]
	public void eachBuffStartsAndEndsItsEffect() {
		EggController egg = null;
		float speed = 0, y0 = 0, floorY0 = 0;
		BaseCapture stand0 = null;
		var buffs = new (BufferManager.BUFFER_TYPE type, Func<bool> on, Func<bool> off)[] {
			(BufferManager.BUFFER_TYPE.Rokice, () => !egg.gameObject.activeSelf && up("1Rockie(Clone)"),
				() => egg.transform.position.y > y0 + 800 && egg.upSpeed > 0),
			(BufferManager.BUFFER_TYPE.Invincible, () => egg.isInvicible, () => !egg.isInvicible),
			(BufferManager.BUFFER_TYPE.SpringShoes, () => egg.isSpring && egg.moveStatu != 0, () => !egg.isSpring),
			(BufferManager.BUFFER_TYPE.StopTime, () => GameConfig.isStopTime, () => GameConfig.gamespeed == 1),
			(BufferManager.BUFFER_TYPE.SlowTime, () => GameConfig.gamespeed == 0.3f, () => GameConfig.gamespeed == 1),
			// The teleport's clip moves the egg, standing, onto the next floor up, then ends it.
			(BufferManager.BUFFER_TYPE.Teleport, () => up("TeleportBuff(Clone)"),
				() => egg.moveStatu == EggController.STATUE_STAND && egg.getStand().transform.position.y > floorY0),
			(BufferManager.BUFFER_TYPE.SuperJump, () => CharactorDATA.speedNum > speed * 1.2f, () => CharactorDATA.speedNum == speed),
			(BufferManager.BUFFER_TYPE.FirstFloor, () => egg.getStand() != stand0 && egg.getStand().name == "Capture0_0(Clone)", () => true),
			(BufferManager.BUFFER_TYPE.Deviel, () => egg.xDirectionFix == -1, () => egg.xDirectionFix == 1),
		};
		foreach (var b in buffs) {
			int item = (int)b.type;
			Play.toMain();
			PlayerPrefs.SetInt("level8", PlayerPerfsData.LEVEL_OPEN);
			bool isItem = b.type != BufferManager.BUFFER_TYPE.Deviel;
			if (isItem) {
				PlayerPerfsData.setItemNum(item, 1);
				PlayerPerfsData.setCurrentItem(item);
			}
			Play.enterLevel(8);
			Play.toPlay();
			egg = Play.egg();
			speed = CharactorDATA.speedNum;
			y0 = egg.transform.position.y;
			stand0 = egg.getStand();
			floorY0 = stand0.transform.position.y;
			if (isItem) {
				Assert.True(Host.click("btnSkill"));
				Assert.Equal(0, PlayerPerfsData.getItemNum(item));
			} else {
				BufferManager.manager.addBuffer(b.type);
			}
			Assert.True(BufferManager.manager.getBuffer(b.type) != null, b.type + " added");
			Assert.True(b.on(), b.type + " starts");
			Assert.True(Play.until(() => BufferManager.manager.getBuffer(b.type) == null, 25), b.type + " ends");
			Host.step();
			Assert.True(egg != null && up("player(Clone)") && b.off(), b.type + " ends its effect");
		}
	}

	[Fact]
	public void theSkillButtonUsesNothingWithoutAnItemOrOutOfPlay() {
		toShop(0, 0);
		PlayerPerfsData.setItemNum(0, 0);
		click("btnMainGame");
		Assert.True(Play.until(() => GameConfig.gameStatu == GameStatuEnum.GAME_PLAY, 5));
		click("btnSkill");                            // rocket equipped, none left
		Assert.Null(BufferManager.manager.getBuffer(BufferManager.BUFFER_TYPE.Rokice));
		Assert.Equal(0, PlayerPerfsData.getItemNum(0));
		PlayerPerfsData.setItemNum(0, 1);
		Host.pause();                                 // the pause panel is up: status 2
		Host.wait(0.5f);
		click("btnSkill");
		Assert.Null(BufferManager.manager.getBuffer(BufferManager.BUFFER_TYPE.Rokice));
		Assert.Equal(1, PlayerPerfsData.getItemNum(0));
	}

	[Fact]
	public void theTripleJumpGivesAThirdLaunchInTheAirWhileItLasts() {
		Play.toMain();
		PlayerPerfsData.setNewHandType(2);
		PlayerPerfsData.setItemNum(8, 1);
		PlayerPerfsData.setCurrentItem(8);
		Play.enterLevel(1);
		Play.toPlay();
		EggController egg = Play.egg();
		Assert.True(Host.click("btnSkill"));
		Assert.NotNull(BufferManager.manager.getBuffer(BufferManager.BUFFER_TYPE.ThireJump));
		Host.tap(250, 440);
		Assert.True(Play.until(() => egg.moveStatu != EggController.STATUE_STAND, 1));
		Host.tap(600, egg.transform.position.y + 100);
		Host.tap(0, egg.transform.position.y + 100);
		Assert.Equal(3, egg.uptype);
		Assert.True(egg.horizontalSpeed < 0);
		Assert.True(Play.until(() => BufferManager.manager.getBuffer(BufferManager.BUFFER_TYPE.ThireJump) == null, 12));
		Assert.Equal(2, egg.maxUpType);
	}
}
