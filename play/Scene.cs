using UnityEngine;

/// <summary>
/// What the Unity editor's first scene and assets hold, and only what the scripts look up or need
/// to run: objects, components (by class name), child names, inspector fields, prefabs (in Resources
/// or in inspector fields), animator clips with their events and controllers. No art; positions only
/// where a rule reads them.
/// </summary>
public static class Scene {
	public static void build() {
		Host.building = true;
		clips();
		floors();
		resources();
		GameObject cam = go("Main Camera", null, "Camera", "CameraScript", "ContainerMove");
		cam.tag = "MainCamera";
		cam.GetComponent<Camera>().orthographic = true;
		GameObject main = go("main", null, "SoundManager", "SoundEffctManager", "MainPopUpSys");
		WindowManager wm = go("WindowManager", main, "WindowManager").GetComponent<WindowManager>();
		wm.scenceMov = transition(main);
		// pannelPres in winEnum order: main, level, shop (never requested), game, piantou, pianwei.
		wm.pannelPres = new GameObject[] { mainPanel(), levelPanel(), null, gamePanel(), piantou(), pianwei() };
		go("BufferManager", main, "BufferManager").GetComponent<BufferManager>().bufferPreArr = buffers();
		diamondShop(main);
		GameObject platform = go("platform", null, "PlatFormConfig");
		Host.building = false;
		Host.load(cam);
		Host.load(main);
		Host.load(platform);
	}

	// ---- helpers ----
	static GameObject go(string name, GameObject parent, params string[] comps) {
		GameObject g = new GameObject(name);
		if (parent != null) {
			g.transform.parent = parent.transform;
			g.transform.localPosition = Vector3.zero;
		}
		foreach (string c in comps) g.AddComponent(c);
		return g;
	}
	static GameObject off(GameObject g) { g.SetActive(false); return g; }
	static GameObject at(GameObject g, float x, float y) { g.transform.localPosition = new Vector3(x, y, 0); return g; }
	static GameObject sr(string name, GameObject parent, params string[] comps) {
		GameObject g = go(name, parent, comps);
		g.AddComponent("SpriteRenderer");
		return g;
	}
	static GameObject btn(string name, GameObject parent, string cls = "ButtonBase") { return sr(name, parent, cls); }
	static GameObject lbl(string name, GameObject parent) { return go(name, parent, "TextLable"); }
	/// <summary>An object with an Animator (and the given components); with a state, its controller starts that state.</summary>
	static GameObject anim(string name, GameObject parent, string state, params string[] comps) {
		GameObject g = sr(name, parent, "Animator");
		foreach (string c in comps) g.AddComponent(c);
		if (state != null) g.GetComponent<Animator>().runtimeAnimatorController = Host.addController("controller/" + state, state);
		return g;
	}
	static GameObject res(string path, GameObject g) { Host.addResource(path, g); return g; }
	static void clip(string state, float len, string endEvent = null) {
		if (endEvent == null) Host.addClip(state, len, false);
		else Host.addClip(state, len, false, len, endEvent);
	}

	// ---- clips: every state the scripts play, with the events their Movie* scripts wait for ----
	static void clips() {
		clip("company", 2f, "onCompanyOK");                 // MovieCompany (and MovieMM)
		clip("XianLieKai", 1f, "onMovEnd");                 // MovieShouYeEgg: title intro steps
		clip("PlayAOption", 0.5f, "onMovEnd");
		foreach (string s in new[] { "Ji003", "Ji2-003", "Ji3-003", "stand", "take", "skillFlash", "InvincibleEnd" }) Host.addClip(s, 1f, true);
		clip("piantou", 3f, "onPiantouOK");                 // MoviePiantou
		Host.addClip("fly", 3f, false, 1f, "onMovieOK", 3f, "onShowEnd");      // MovieFly
		Host.addClip("starShow", 0.5f, false, 0.45f, "onStarShowEnd", 0.5f, "clearAnimator"); // MovieStar, MovieBtnLevel
		clip("pre", 0.3f, "onJump");                        // MovieEgg: the charge ends in the launch
		clip("hit", 0.5f, "resameAnimation");
		foreach (string s in new[] { "air", "air2", "down", "face1", "face2", "face3", "click", "tan", "left", "right", "anima" }) clip(s, 0.3f);
		clip("showStar", 0.5f, "onStarShowEnd");            // MovieBtnLevel (played by ButtonLevel)
		clip("Ready", 2f, "doGo");                          // MovieReadyGO
		foreach (string s in new[] { "topMovie", "ZB", "ZJ", "YB" }) clip(s, 0.5f, "movieEnd");     // MovieWin
		Host.addClip("save", 3f, false, 0.1f, "onAdd", 3f, "onClear");         // MovieSave (FirstFloor)
		Host.addClip("teleport", 1f, false, 0.5f, "onHide", 1f, "clear");      // movieTeleport (TeleportBuff)
		Host.addClip("floorbad0", 1f, false, 0.5f, "onStartFall", 1f, "onclear"); // MovieFloorBad0 (FloorBad)
		clip("floorbad", 0.5f, "onclear");                  // MovieFloorBad1 (FloorBad2)
		clip("frogStart", 2f, "onstartHurt");               // MovieFrogItem -> MovieFrog
		clip("frogHit", 1f, "onStopHurt");
		clip("frogEnd", 0.5f, "onStopEnd");
		Host.addClip("attack", 1f, false, 0.5f, "doAttack", 1f, "doEnd");      // MovieMonster
		clip("freeze0", 0.5f, "freezeOK");                  // MovieFreeze
		clip("freeze1", 0.5f, "freezeLoopOK");
		clip("freeze2", 0.5f, "unFreezeOver");
		clip("effect", 0.5f, "onEnd");                      // MovieEffectBase, MovieMud
		clip("animationWin", 1f, "onWinEnd");               // MovieFail
		clip("animationFail", 1f, "onMovieEnd");
		Host.addController("animation/levelStarShowMovie", "starShow");
		for (int n = 1; n <= 4; n++) {
			string p = "animation/scence" + n + "/";
			Host.addController(p + "FloorBad", "floorbad0");
			Host.addController(p + "FloorBad2", "floorbad");
			Host.addController(p + "TanCapture", "tan");
			Host.addController(p + "TakeCapture_0", "take");
			Host.addController(p + "TakeCapture_1", "take");
			Host.addController(p + "MudAni", "effect");
		}
	}

	// ---- the transition object: ScenceChange + WindowLoadConfig + WindowLoadLevel ----
	static GameObject transition(GameObject main) {
		GameObject t = go("ScenceChange", main, "ScenceChange", "WindowLoadConfig", "WindowLoadLevel");
		sr("Scence", t);
		off(sr("logo", t));
		off(anim("company", t, null, "MovieCompany"));
		off(anim("mm", t, null, "MovieMM"));
		return t;
	}

	// ---- main (title) screen ----
	static GameObject mainPanel() {
		GameObject p = go("windowMain", null, "WindowMainSelect");
		GameObject sy = go("ShouYe", p, "WindowMainShouYe");
		anim("PlayAOption", go("PlayAOption", sy), "PlayAOption", "MovieShouYeEgg");
		for (int i = 1; i <= 3; i++) {
			string n = i == 1 ? "Ji" : "Ji" + i;
			GameObject ji = go("Ji" + i, sy);
			anim(n + "001", ji, null);
			anim(n + "002", ji, null);
			sr("GTH", ji);
		}
		foreach (string s in new[] { "JiDanChaoRenzz", "JiDanJunZi", "JiWoAndJiDan002", "ShouYeGuang", "JiDanFei" }) sr(s, sy);
		anim("JiWoAndJiDan", sy, null);
		anim("XianLieKai", go("JiWoAndJiDan001", sy), "XianLieKai", "MovieShouYeEgg");
		GameObject m = off(go("showMain", p, "WindowMain"));
		btn("btn1Start", m);
		btn("btn3Option ", m);
		btn("btn1II", m);
		btn("btnOK", off(go("i", m, "WindowI")));
		return p;
	}

	// ---- level map: WorldContainer with btn0..btn40 at their map heights ----
	static GameObject levelPanel() {
		GameObject p = go("windowLevel", null, "WindowLevel");
		GameObject w = go("WorldContainer", p, "WorldContainer");
		for (int i = 0; i <= 40; i++) {
			GameObject b = at(btn("btn" + i, w, "ButtonLevel"), 300, i == 0 ? 30 : 100 + (i - 1) * 115);
			anim("movie", go("Animation", b), null, "MovieBtnLevel");   // ButtonLevel plays "showStar" on it
			GameObject road = go("RoadMovie", b, "RoadMovie");           // the little stars up from the level below
			for (int k = 1; k <= 3; k++) at(sr("s" + k, road), 0, -28 * k);
		}
		return p;
	}

	// ---- intro (piantou) and outro (pianwei) movies ----
	static GameObject piantou() {
		GameObject p = go("windowPiantou", null, "WindowPiantou");
		anim("movie", p, "piantou", "MoviePiantou");
		return p;
	}
	static GameObject pianwei() {
		GameObject p = go("windowPianwei", null, "WindowPianwei");
		anim("fly", p, "fly", "MovieFly");
		backs(go("1back", p, "BackRenderer2"));
		return p;
	}
	static void backs(GameObject back) {
		for (int k = 1; k <= 5; k++) at(sr("b" + k, back, "BackImg"), 0, (k - 1) * 100);
	}

	// ---- the game panel ("windowGame") ----
	static GameObject gamePanel() {
		GameObject p = go("windowGame", null, "Controller");
		// WindowCount must Start before StuffContainer (which sets WindowCount.instance.isFirst).
		GameObject count = go("WindowCount", p, "WindowCount");
		lbl("uiLable", count);
		sr("level", count);
		anim("mov", count, null, "MovieReadyGO");
		backs(go("1back", p, "BackRenderer"));
		GameObject trees = go("trees", p);
		foreach (string t in new[] { "l0", "l1", "l2", "r0", "r1", "r2" }) sr(t, trees, "TreeRenderer");
		StuffContainer stuff = go("2stuff", p, "StuffContainer").GetComponent<StuffContainer>();
		stuff.captureContainerPre = go("captureContainer", null, "CaptureCo");
		go("floor", stuff.captureContainerPre);   // standable captures (EggController lands on these)
		go("other", stuff.captureContainerPre);   // arrows, coins, capsules, monsters, frogs
		stuff.playerPre = player();
		go("4player", p);
		go("EffectManager", p, "EffectManager");
		endPanels(go("WindowENd", p, "WindowENd"));
		go("WindowGuide", p, "WindowGuide");
		shop(off(go("windowShop", p, "WindowShop")));
		GameObject hud = go("downContainer", p, "HPShower");
		btn("btnPause", hud);
		for (int k = 1; k <= 3; k++) sr("heart" + k, hud);
		lbl("txtGold", hud);
		lbl("txtDiamon", go("upUI", p, "UpUI"));
		GameObject skill = btn("btnSkill", p, "ButtonSkill");
		anim("skillIco", skill, null);
		lbl("skillNum", skill);
		return p;
	}

	static GameObject player() {
		// At x 300: StuffContainer moves the new player there only after standOnCapture took its offset.
		GameObject pl = at(go("player", null, "EggController"), 300, 0);
		anim("texture", pl, null, "MovieEgg");
		GameObject test = go("testPosition", null);
		anim("click", test, null, "MovieTest");
		pl.GetComponent<EggController>().testPositionPre = test;
		return pl;
	}

	static void endPanels(GameObject end) {
		GameObject win = off(go("pannelWin", end, "PannelWin"));
		lbl("Label", win);
		btn("containueBtn", win);
		btn("replayBtn", win);
		foreach (string s in new[] { "topMovie", "ZB", "ZJ", "YB" }) anim(s, win, s, "MovieWin");
		foreach (string s in new[] { "star1", "star2", "star3", "star4" }) anim(s, win, null);
		foreach (string s in new[] { "winD", "replay", "containue" }) sr(s, win);
		GameObject fail = off(go("pannelFail", end, "Pannelfail"));
		lbl("Label", fail);
		btn("levelSelectBtn", fail);
		btn("replayBtn", fail);
		foreach (string s in new[] { "textuew", "replay", "level" }) sr(s, fail);
		GameObject pause = off(go("pannelPause", end, "PannelPause"));
		lbl("Label", pause);
		foreach (string s in new[] { "lisBtn", "soundBtn", "soundBtn2", "playBtn", "restartBtn", "bookBtn", "litBtn" }) btn(s, pause);
		foreach (string s in new[] { "textuew", "restartBtnrestartBtn", "playBtnplayBtn", "lit", "soundBtnsoundBtn", "soundBtn2soundBtn2", "lisBtnlisBtn" }) sr(s, pause);
	}

	static void shop(GameObject s) {
		sr("onback", btn("btnMainGame", s));
		GameObject ui = go("shopUI", s);
		sr("shopback", ui);
		sr("itemSelect", ui);
		GameObject item = btn("item", null, "ButtonShopItem");
		lbl("num", item);
		go("itemContainer", ui, "WindowShopItems").GetComponent<WindowShopItems>().itemPre = item;
		GameObject buy = off(go("buyUI", s, "WindowBuy"));
		foreach (string b in new[] { "buyDiamon", "buyGold", "buyUse" }) btn(b, buy);
		lbl("skillNum", sr("skillIco", buy));
		foreach (string b in new[] { "title", "uiUse", "itemWord", "shopBuy", "itemBackShow", "useUI" }) sr(b, buy);
		lbl("txtGold", buy);
		lbl("txtDiamon", buy);
	}

	// ---- the persistent diamond shop ----
	static void diamondShop(GameObject main) {
		GameObject cj = go("WindowCJ", main, "WindowCJ");
		GameObject content = off(go("content", cj));
		btn("btnOK", content);
		for (int i = 1; i <= 6; i++) {
			GameObject ico = btn("ico" + i, content);
			lbl("txtDiamon", ico);
			lbl("txtPrice", ico);
		}
	}

	// ---- buffs, in BufferManager.BUFFER_TYPE order ----
	static GameObject[] buffers() {
		GameObject rocket = sr("1Rockie", null, "RocketBuffer");
		GameObject inv = go("InincibleBuffer", null, "InincibleBuffer");
		anim("anim", inv, null);
		GameObject spring = go("SpringShoesBuff", null, "SpringShoesBuff");
		anim("animation", spring, null);
		GameObject stop = go("StopTimeBuff", null, "StopTimeBuff");
		foreach (string s in new[] { "down", "rota", "up" }) sr(s, stop);
		GameObject slow = go("SlowTimeBuff", null, "SlowTimeBuff");
		foreach (string s in new[] { "down", "ctr", "rota", "up" }) sr(s, slow);
		GameObject teleport = go("TeleportBuff", null, "TeleportBuff");
		anim("teleport", teleport, "teleport", "movieTeleport");
		GameObject jump = sr("SuperJumpBuff", null, "SuperJumpBuff");
		GameObject first = go("FirstFloor", null, "FirstFloor");
		anim("save", first, "save", "MovieSave");
		GameObject third = sr("ThireJumpBuff", null, "ThireJumpBuff");
		GameObject deviel = sr("Deviel", null, "Deviel");
		return new GameObject[] { rocket, inv, spring, stop, slow, teleport, jump, first, third, deviel };
	}

	// ---- floors and hazards: FloorData prefabs at pre/floor/NAME, named like their key ----
	static void floors() {
		foreach (string s in new[] { "Capture0_0", "Capture1_1", "Capture1_2", "Capture1_9", "Capture1_10", "CaptureEnd" }) {
			BaseCapture b = floor(s, "BaseCapture").GetComponent<BaseCapture>();
			if (s == "Capture0_0") b.ww = 570;   // the wide start floor (x 15)
			b.isEnd = s == "CaptureEnd";
		}
		foreach (string s in new[] { "StickCapture", "CiCapture", "HitCaptureRight", "GoldCapture" }) floor(s, s);
		// HitCapture's pivot is its right end, the ram's tip (its body lies to the left, where its own checkCrush
		// lets the egg stand), so the landing width from x is only the tip.
		floor("HitCapture", "HitCapture").GetComponent<BaseCapture>().ww = 0;
		anim("floor", capture("TanCapture", "TanCapture"), null);
		anim("floor", capture("TakeCapture", "TakeCapture"), null);
		anim("anim", go("floor", capture("FloorBad", "FloorBad")), null, "MovieFloorBad0");
		anim("floor", capture("FloorBad2", "FloorBad2"), null, "MovieFloorBad1");
		sr("floor", anim("animation", capture("ShuCapture", "ShuCapture"), null));
		GameObject frog = capture("FrogCapture", "FrogCapture");
		anim("item", frog, "frogStart", "MovieFrogItem");
		anim("frog", frog, null, "MovieFrog");
		foreach (string s in new[] { "MonsterCpture", "Monster1_1" }) {
			GameObject m = at(capture(s, "MonsterCpture"), 50, 40);   // carried on its platform at this offset
			anim("monster", m, null, "MovieMonster");
		}
		foreach (string s in new[] { "ItemCapture", "ToolCapture" }) sr("kimg", floor(s, s));
		floor("arrow", "FloorArrow");
		foreach (string s in new[] { "freeze", "freezeI", "freezem" }) res("pre/floor/" + s, anim(s, null, null, "MovieFreeze"));
	}
	static GameObject capture(string name, string cls) {
		GameObject c = res("pre/floor/" + name, go(name, null, cls));
		BaseCapture b = c.GetComponent<BaseCapture>();
		b.ww = 100;
		b.hh = 20;
		return c;
	}
	static GameObject floor(string name, string cls) {
		GameObject c = capture(name, cls);
		sr("floor", c);
		return c;
	}

	// ---- other Resources prefabs ----
	static void resources() {
		GameObject stars = res("pre/levelStars", go("levelStars", null, "LevelStars"));
		for (int k = 1; k <= 3; k++) anim("star" + k, stars, "starShow", "MovieStar").GetComponent<Animator>().enabled = false;
		GameObject guide = res("ui/guide/guide1", go("guide1", null, "Guide1"));
		go("ctr", guide);
		for (int k = 0; k < 4; k++) sr("guide_" + k, guide);
		btn("btnGo", guide);
		sr("bk", guide);
		sr("go", guide);
		foreach (string e in new[] { "downEffect", "eggEffect", "mudEffect", "goldEffect" }) {
			GameObject ef = res("pre/effect/" + e, go(e, null));
			if (e == "mudEffect") anim("mud", ef, null, "MoveEffct", "MovieMud");
			else anim("effect", ef, "effect", "MoveEffct", "MovieEffectBase");
		}
		// The win and fail movies that replace the player; their end events set gameStatu 4 and 3.
		res("pre/animationWin", anim("animationWin", null, "animationWin", "MovieFail"));
		res("pre/animationFail", anim("animationFail", null, "animationFail", "MovieFail"));
	}
}
