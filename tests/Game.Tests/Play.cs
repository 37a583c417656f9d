using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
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
