using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Level data, loading a level, building its world, and its floors and hazards, through play/'s scene.</summary>
public class LevelTests {
	const string START = "<item mainType=\"DATA_TYPE_CAPTURE\" subType=\"Capture0_0\" x=\"0\" y=\"-120\"/>";

	/// <summary>
	/// Plays level 1 made of the start floor and the given items: the data goes into ScenceData's cache,
	/// where WindowLoadLevel takes it from, and the level is entered from the map as a player does.
	/// </summary>
	static void play(string items) {
		Play.toMain();
		Play.useLevel(1, START + items);
		Play.enterLevel(1);
		Play.toPlay();
	}

	static BaseCapture capture(string name) {
		GameObject g = GameObject.Find(name + "(Clone)");
		return g == null ? null : g.GetComponent("BaseCapture") as BaseCapture;
	}

	static bool standsOn(string name) {
		GameObject g = GameObject.Find("player(Clone)");
		BaseCapture s = g == null ? null : Play.egg().getStand();
		return s != null && s.name == name + "(Clone)";
	}

	/// <summary>The README's tap: from the start floor at (300, 143) the egg lands at x 218 on a floor at y 288.</summary>
	static void jumpLeft() {
		Host.tap(250, 440);
	}

	/// <summary>A tap straight above the egg.</summary>
	static void jumpUp() {
		Vector3 p = Play.egg().transform.position;
		Host.tap(p.x, p.y + 500);
	}

	static HashSet<int> bands() {
		HashSet<int> s = new HashSet<int>();
		foreach (GameObject c in GameObject.Find("2stuff").GetComponent<StuffContainer>().containers) s.Add(c.GetComponent<CaptureCo>().showIndex);
		return s;
	}

	static void at(float x, float y, BaseCapture c) {
		Assert.Equal(x, c.transform.position.x, 0);
		Assert.Equal(y, c.transform.position.y, 0);
	}

	/// <summary>Every capture in the level's bands, by name and position.</summary>
	static string layout(Transform t = null) {
		string s = "";
		foreach (Transform c in t ?? GameObject.Find("2stuff").transform) {
			BaseCapture b = c.GetComponent("BaseCapture") as BaseCapture;
			if (b != null) s += b.name + b.transform.position + ";";
			s += layout(c);
		}
		return s;
	}

	[Fact]
	public void enteringALevelLoadsItsFileOnceAndAReplayBuildsTheSameLevel() {
		Play.toMain();
		Assert.Null(ScenceData.instance.getLeveldata(1));
		Play.enterLevel(1);
		LevelData ld = ScenceData.instance.getLeveldata(1);
		Assert.NotNull(ld);
		// level1.xml: the start floor, seven floors (three carrying a coin) and the end floor at y 1246.
		Vector3 egg = Play.egg().transform.position;
		Assert.Equal(new Vector3(300, 143, 0), egg);
		Assert.True(standsOn("Capture0_0"));
		Assert.Equal(new Vector3(158, 288, 2), GameObject.Find("Capture1_1(Clone)").transform.position);
		Assert.Equal(new Vector3(379, 1246, 2), GameObject.Find("CaptureEnd(Clone)").transform.position);
		Assert.Equal(1246f, GameConfig.levelTopY);
		string first = layout();
		Play.toPlay();
		jumpLeft();
		Assert.True(Play.until(() => standsOn("Capture1_1"), 3));
		Assert.Equal(1, PlayerPerfsData.getGold());

		// Replay from the pause panel: the level comes from the cache, unchanged by the play.
		Host.pause();
		Assert.True(Play.until(() => Host.click("restartBtn"), 3));
		Assert.True(Play.until(() => GameObject.Find("player(Clone)") != null && !GameConfig.isProgress && Play.egg().transform.position == egg, 10));
		Assert.Same(ld, ScenceData.instance.getLeveldata(1));
		Assert.Equal(first, layout());
	}

	[Fact]
	public void levelDataBecomesItsBandsAndCaptures() {
		string items = "<item subType=\"Capture1_1\" x=\"100\" y=\"-300\" moveSpeed=\"1.5\" minX=\"25\" maxX=\"575\"/>"
			+ "<item subType=\"Capture1_2\" x=\"300\" y=\"-500\" moveType=\"2\" radiu=\"60\" moveSpeedY=\"1.5\"/>"
			+ "<item subType=\"StickCapture\" x=\"400\" y=\"-700\"/>"
			+ "<item subType=\"CaptureEnd\" x=\"200\" y=\"-1300\"/>";
		LevelDataClip[] clips = Play.level(START + items).getAllClips();
		Assert.Equal(4, clips.Length);
		Assert.Equal(new[] { 2, 2, 0, 1 }, new[] { clips[0].items.Count, clips[1].items.Count, clips[2] == null ? 0 : 1, clips[3].items.Count });
		Assert.Equal(1, clips[1].indx);

		play(items);
		Assert.Equal(new HashSet<int> { 0, 1, 3 }, bands());
		BaseCapture line = capture("Capture1_1"), circle = capture("Capture1_2"), end = capture("CaptureEnd");
		Assert.Equal(90f, line.moveSpeed);
		Assert.Equal(90f, circle.moveSpeedY);
		Assert.Equal(475f, line.maxX);
		Assert.Equal(new Vector3(400, 700, 2), capture("StickCapture").transform.position);
		Assert.Equal(new Vector3(200, 1300, 2), end.transform.position);
		Assert.Equal(1300f, GameConfig.levelTopY);
		Vector3 l0 = line.transform.position, c0 = circle.transform.position;
		Assert.Equal(300f, l0.y);
		Assert.Equal(new Vector3(300, 500, 2), c0);
		Host.wait(1);
		// One second: the floor moved 90 to the right, and the circle turned a quarter from its bottom
		// (90 degrees a second, radius 60, counter-clockwise); one more, and it is at the top.
		Assert.Equal(l0.x + 90, line.transform.position.x, 0);
		Assert.Equal(l0.y, line.transform.position.y);
		at(360, 560, circle);
		Host.wait(1);
		at(300, 620, circle);
	}

	[Fact]
	public void aFloorWithoutAHeightStartsOnTheGroundAndMovesWithinItsRange() {
		// A NaN y is read as 0, and the vertical range is 100 to 300 above that.
		play("<item subType=\"Capture1_1\" x=\"400\" y=\"NaN\" moveSpeedY=\"1\" minY=\"100\" maxY=\"300\"/>");
		BaseCapture floor = capture("Capture1_1");
		Assert.Equal(0f, floor.transform.position.y);
		Host.wait(1);
		Assert.NotNull(capture("Capture1_1"));
		Assert.InRange(floor.transform.position.y, 100, 300);
	}

	[Fact]
	public void bandsAreAddedAboveAndDroppedBelowAsTheCameraClimbs() {
		string items = "";
		for (int y = 320; y <= 920; y += 200) items += "<item subType=\"Capture1_1\" x=\"250\" y=\"-" + y + "\"/>";
		items += "<item subType=\"Capture1_1\" itemSub=\"GoldCapture\" x=\"250\" y=\"-1120\"/>";
		play(items + "<item subType=\"Capture1_2\" x=\"250\" y=\"-1700\"/><item subType=\"CaptureEnd\" x=\"250\" y=\"-2100\"/>");
		Assert.Equal(new HashSet<int> { 0, 1, 2 }, bands());
		Assert.Equal(3, GameObject.Find("2stuff").GetComponent<StuffContainer>().containers.Count);
		GameObject band0 = GameObject.Find("2stuff").GetComponent<StuffContainer>().containers[0] as GameObject;
		// The camera follows once the egg stands over 500 above its bottom edge (520 and 920 here), to 200
		// under the floor: band 0 goes once its bottom edge is in band 1.
		for (int y = 320; y <= 920; y += 200) {
			jumpUp();
			int h = y;
			Assert.True(Play.until(() => standsOn("Capture1_1") && Play.egg().getStand().transform.position.y == h, 3));
		}
		Assert.True(Play.until(() => !bands().Contains(0), 3));
		Assert.True(band0 == null);
		Assert.Null(GameObject.Find("Capture0_0(Clone)"));
		Assert.Equal(new HashSet<int> { 1, 2, 4 }, bands());
		Assert.Equal(1, Mathf.FloorToInt((Camera.main.transform.position.y - Camera.main.orthographicSize) / 400));
		// The coin built out of view at 1120 is shown as the camera climbs, and the egg landing under it collects it.
		jumpUp();
		Assert.True(Play.until(() => PlayerPerfsData.getGold() == 1, 3));
	}

	[Fact]
	public void springPadBouncesTheEggStraightUp() {
		play("<item subType=\"TanCapture\" x=\"158\" y=\"-288\"/>");
		jumpLeft();
		Assert.True(Play.until(() => Play.egg().upSpeed > 1000, 3));
		EggController egg = Play.egg();
		// tanSpeed 1400 (config floor speed) after a frame or two of gravity, straight up from the pad.
		Assert.InRange(egg.upSpeed, 1300, 1400);
		Assert.InRange(egg.horizontalSpeed, -1, 1);
		Assert.Equal(EggController.STATUE_UP, egg.moveStatu);
		Assert.True(Play.until(() => Play.egg().transform.position.y > 700, 2));
	}

	[Fact]
	public void stickyFloorCutsTheNextLaunchTo70Percent() {
		play("<item subType=\"StickCapture\" x=\"158\" y=\"-288\"/>");
		jumpLeft();
		Assert.True(Play.until(() => standsOn("StickCapture"), 3));
		EggController egg = Play.egg();
		Assert.True(egg.isStick);
		jumpUp();
		Assert.True(Play.until(() => Play.egg().moveStatu == EggController.STATUE_UP, 2));
		// speedNum 1000 x 0.7, less a frame or two of gravity (a plain floor gives over 900).
		Assert.InRange(egg.upSpeed, 630, 700);
		Assert.False(egg.isStick);
		Host.step();
		Assert.NotNull(GameObject.Find("mudEffect(Clone)"));
	}

	[Fact]
	public void conveyorCarriesTheRiderOffItsEdge() {
		foreach (int time in new[] { 1, 0 }) {
			play("<item subType=\"TakeCapture\" x=\"158\" y=\"-288\" time=\"" + time + "\"/>");
			jumpLeft();
			Assert.True(Play.until(() => standsOn("TakeCapture"), 3));
			float x0 = Play.egg().transform.position.x;
			Host.wait(0.5f);
			// 60 units a second: right with time 1, left with time 0.
			int dir = time == 1 ? 1 : -1;
			Assert.InRange(dir * (Play.egg().transform.position.x - x0), 28, 31);
			Assert.True(Play.until(() => standsOn("Capture0_0"), 5));
			float edge = time == 1 ? 158 + 100 + 5 : 158 - 5;
			Assert.InRange(dir * (Play.egg().transform.position.x - edge), 0, 2);
		}
	}

	[Fact]
	public void collapsingFloorDropsTheEggAfterItsClipAndBreakingFloorAtOnce() {
		foreach (string floor in new[] { "FloorBad", "FloorBad2" }) {
			play("<item subType=\"" + floor + "\" x=\"158\" y=\"-288\" time=\"1\"/>");
			jumpLeft();
			Assert.True(Play.until(() => Play.egg().moveStatu == EggController.STATUE_STAND && Play.egg().transform.position.y > 300, 3));
			int held = 0;
			while (standsOn(floor)) {
				Host.step();
				held++;
			}
			// FloorBad holds the egg until its clip's onStartFall (0.5 s at speed 2); FloorBad2 breaks on its next frame.
			if (floor == "FloorBad") Assert.InRange(held, 12, 20);
			else Assert.InRange(held, 0, 2);
			Assert.False(capture(floor).isAlive);
			Assert.True(Play.until(() => standsOn("Capture0_0"), 3));
			Assert.True(Play.until(() => capture(floor) == null, 2));
		}
	}

	[Fact]
	public void spikesHurtOnLanding() {
		play("<item subType=\"CiCapture\" x=\"158\" y=\"-288\"/>");
		// Spikes sit 16 lower than the data says.
		Assert.Equal(272, capture("CiCapture").transform.position.y);
		jumpLeft();
		Assert.True(Play.until(() => standsOn("CiCapture"), 3));
		Assert.Equal(2, CharactorDATA.heartNum);
		Host.wait(1);
		Assert.Equal(2, CharactorDATA.heartNum);
	}

	[Fact]
	public void ramsPushTheEggAwayFromTheirTip() {
		// HitCapture extends right from minX, HitCaptureRight left from maxX, 55 high at the egg's height.
		foreach (string ram in new[] { "HitCapture", "HitCaptureRight" }) {
			play("<item subType=\"" + ram + "\" x=\"0\" y=\"-180\" minX=\"" + (ram == "HitCapture" ? 0 : 150) + "\" maxX=\"450\" time=\"0.5\"/>");
			Assert.True(standsOn("Capture0_0"));
			int dir = ram == "HitCapture" ? 1 : -1;
			Assert.True(Play.until(() => Play.egg().horizontalSpeed * dir > 500, 3));
			EggController egg = Play.egg();
			// Pushed out past the tip at the strike speed 600 + 300, and up at 300.
			Assert.InRange(egg.horizontalSpeed * dir, 800, 900);
			Assert.InRange(egg.upSpeed, 200, 300);
			Assert.True(dir * (egg.transform.position.x - capture(ram).transform.position.x) >= 25);
		}
	}

	[Fact]
	public void frogTongueReversesTheControls() {
		play("<item subType=\"Capture1_1\" itemSub=\"FrogCapture\" x=\"200\" y=\"-288\"/>");
		jumpUp();
		Assert.True(Play.until(() => standsOn("Capture1_1"), 3));
		// The frog's zone grows right from the platform's middle (250) and takes the egg at x 300.
		Assert.True(Play.until(() => BufferManager.manager.getBuffer(BufferManager.BUFFER_TYPE.Deviel) != null, 5));
		EggController egg = Play.egg();
		Assert.Equal(-1, egg.xDirectionFix);
		Host.tap(egg.transform.position.x + 200, egg.transform.position.y + 300);
		Assert.True(Play.until(() => egg.moveStatu == EggController.STATUE_UP, 2));
		Assert.True(egg.horizontalSpeed < -100);
	}

	[Fact]
	public void monsterArrowHitsAndHurts() {
		// The monster stands 50 right of and 40 above its platform's left end, faces right (x over 300)
		// and shoots left at the height of the egg standing on the start floor.
		play("<item subType=\"Capture1_1\" itemSub=\"Monster1_1\" x=\"380\" y=\"-80\"/>");
		Assert.True(Play.until(() => GameObject.Find("arrow(Clone)") != null, 5));
		Assert.Equal(3, CharactorDATA.heartNum);
		Assert.True(Play.until(() => CharactorDATA.heartNum == 2, 1));
		Assert.Null(GameObject.Find("arrow(Clone)"));
		Assert.Equal(EggController.STATUE_UP, Play.egg().moveStatu);
		Assert.True(Play.egg().horizontalSpeed < 0);
	}

	[Fact]
	public void monsterPushesTheEggOutOfItsBody() {
		// The monster stands at (208, 328); its body is 100 wide and 150 high round that point. The jump
		// toward x 218 crosses it, and the egg is pushed out at its right edge (258) and lands there.
		play("<item subType=\"Capture1_1\" itemSub=\"Monster1_1\" x=\"158\" y=\"-288\"/>");
		jumpLeft();
		Assert.True(Play.until(() => standsOn("Capture1_1"), 3));
		Assert.True(Play.egg().transform.position.x >= 258);
	}

	[Fact]
	public void stoppedTimeFreezesAFloorWhoseIceFormsThenIdlesThreeSecondsLater() {
		play("<item subType=\"Capture1_1\" x=\"158\" y=\"-288\"/>");
		GameObject ice = capture("Capture1_1").transform.Find("freeze(Clone)").gameObject;
		IceEvents ends = ice.AddComponent<IceEvents>();
		BufferManager.manager.addBuffer(BufferManager.BUFFER_TYPE.StopTime);
		Assert.True(Play.until(() => ice.activeSelf, 3));
		Assert.True(capture("Capture1_1").isFreeze);
		Host.wait(2.5f);
		Assert.Equal(new[] { "freezeOK" }, ends.heard);
		Host.wait(1);
		Assert.Equal(new[] { "freezeOK", "freezeLoopOK" }, ends.heard);
	}

	[Fact]
	public void coinOnAPlatformGivesOneGoldAndItsEffect() {
		play("<item subType=\"Capture1_1\" itemSub=\"GoldCapture\" x=\"158\" y=\"-288\" moveSpeed=\"0.5\" minX=\"100\" maxX=\"400\"/>");
		BaseCapture platform = capture("Capture1_1"), coin = capture("GoldCapture");
		// The coin travels with the platform, over its middle.
		Host.wait(0.2f);
		Assert.Equal(platform.transform.position.x + 50, coin.transform.position.x, 1);
		Assert.Equal(platform.transform.position.y, coin.transform.position.y);
		jumpLeft();
		Assert.True(Play.until(() => PlayerPerfsData.getGold() == 1, 3));
		Assert.Null(capture("GoldCapture"));
		Assert.Equal("1", (GameObject.Find("txtGold").GetComponent("TextLable") as TextLable).text);
		Host.step();
		Assert.NotNull(GameObject.Find("goldEffect(Clone)"));
	}

	[Fact]
	public void capsuleStartsABuffForFree() {
		play("<item subType=\"Capture1_1\" itemSub=\"ToolCapture\" x=\"158\" y=\"-288\"/>");
		jumpLeft();
		// The tool capsule is item 1: the rocket, without using one from the stock.
		Assert.True(Play.until(() => BufferManager.manager.getBuffer(BufferManager.BUFFER_TYPE.Rokice) != null, 3));
		Assert.Null(capture("ToolCapture"));
		Assert.Equal(0, PlayerPerfsData.getItemNum(0));
	}
}

/// <summary>The end events of the ice clips (freeze0, then freeze1) that reach the ice's object.</summary>
public class IceEvents : MonoBehaviour {
	public List<string> heard = new List<string>();
	void freezeOK() { heard.Add("freezeOK"); }
	void freezeLoopOK() { heard.Add("freezeLoopOK"); }
}
