using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as play/ does, from a new install: an empty engine, the game's static fields back
/// at their first values and no saved data.
/// </summary>
public static class Play {
	public static void start() {
		Host.reset();
		File.Delete("playerprefs.txt");
		resetStatics();
		Scene.build();
	}

	/// <summary>Starts the game and waits for the main screen's buttons, after the transition and the title intro.</summary>
	public static void toMain() {
		start();
		Assert.True(until(() => GameObject.Find("btn1Start") != null && !GameConfig.isProgress, 15));
	}

	/// <summary>
	/// From the main screen, as a player: Start (the intro movie plays on the first run), the level map,
	/// then the level's button; waits until the game panel is up and the transition is over.
	/// </summary>
	public static void enterLevel(int level) {
		Assert.True(Host.click("btn1Start"));
		Assert.True(until(() => GameObject.Find("btn" + level) != null && !GameConfig.isProgress, 15));
		Assert.True(Host.click("btn" + level));
		Assert.True(until(() => GameObject.Find("player(Clone)") != null && !GameConfig.isProgress, 10));
	}

	/// <summary>
	/// Plays on from entering a level: closes the guide pages and the shop when they show, and waits for
	/// the Ready countdown to end in play (gameStatu 1).
	/// </summary>
	public static void toPlay() {
		Assert.True(until(() => {
			if (GameConfig.gameStatu == GameStatuEnum.GAME_PLAY) return true;
			if (!Host.click("btnGo")) Host.click("btnMainGame");
			return GameConfig.gameStatu == GameStatuEnum.GAME_PLAY;
		}, 20));
	}

	/// <summary>Level data read from these item elements, as LevelData reads a level file.</summary>
	public static LevelData level(string items) {
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<level>" + items + "</level>");
		LevelData ld = new LevelData();
		ld.initList(doc);
		return ld;
	}

	/// <summary>Gives level n these items in place of its file, as WindowLoadLevel caches a loaded level.</summary>
	public static void useLevel(int n, string items) {
		ScenceData.instance.addLevelData(n, level(items));
	}

	/// <summary>The live egg.</summary>
	public static EggController egg() {
		return GameObject.Find("player(Clone)").GetComponent("EggController") as EggController;
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds; true when it held.</summary>
	public static bool until(Func<bool> done, float seconds) {
		for (int i = 0; i < seconds * 60; i++) {
			if (done()) return true;
			Host.step();
		}
		return done();
	}

	// The game's static fields as they were before anything ran (reading a field runs its initializer).
	static readonly List<KeyValuePair<FieldInfo, object>> firstValues = new List<KeyValuePair<FieldInfo, object>>();

	static Play() {
		foreach (Type t in typeof(GameConfig).Assembly.GetTypes()) {
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (f.IsLiteral || f.IsInitOnly) continue;
				firstValues.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
			}
		}
	}

	static void resetStatics() {
		foreach (KeyValuePair<FieldInfo, object> v in firstValues) v.Key.SetValue(null, v.Value);
	}
}
