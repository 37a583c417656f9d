using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The Unity player's part: builds the first scene (Scene.build), then reads one command a line from
/// standard input until "quit", the end of input or Application.Quit:
/// wait SECONDS | click NAME | tap X Y | drag DY | key Escape | pause | show NAME | quit.
/// Option --web URL loads the config and levels from URL (GameConfig.isweb, webURL).
/// </summary>
public static class Program {
	public static int Main(string[] args) {
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args[i] == "--web") {
				GameConfig.isweb = true;
				GameConfig.webURL = args[i + 1];
			}
		}
		Scene.build();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string cmd = line.TrimStart();
			int sp = cmd.IndexOf(' ');
			string arg = sp < 0 ? "" : cmd.Substring(sp + 1);
			if (sp >= 0) cmd = cmd.Substring(0, sp);
			if (cmd == "quit") break;
			try {
				Console.WriteLine(run(cmd, arg));
			} catch (Exception e) {
				Console.WriteLine("error in " + line + ": " + e);
			}
		}
		if (Host.quit) Console.WriteLine("application quit");
		return 0;
	}

	static string run(string cmd, string arg) {
		switch (cmd) {
		case "": return "";
		case "wait":
			Host.wait(num(arg));
			return "waited " + arg.Trim() + " s (frame " + Host.frame + ")";
		case "click":
			return Host.click(arg) ? "clicked " + arg : "no active object " + arg;
		case "tap":
			string[] p = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			Host.tap(num(p[0]), num(p[1]));
			return "tapped " + p[0] + " " + p[1];
		case "drag":
			Host.drag(num(arg));
			return "dragged " + arg.Trim();
		case "key":
			Host.key((KeyCode)Enum.Parse(typeof(KeyCode), arg.Trim()));
			return "key " + arg.Trim();
		case "pause":
			Host.pause();
			return "paused";
		case "show":
			GameObject go = GameObject.Find(arg);
			if (go == null) return "no active object " + arg;
			string s = go.name + " at " + go.transform.position + " active " + go.activeSelf + ":";
			foreach (Component c in go.GetComponents(typeof(Component))) s += " " + c.GetType().Name;
			foreach (Transform ch in go.transform) {
				TextLable t = ch.GetComponent("TextLable") as TextLable;
				if (t != null) s += " " + ch.name + "=\"" + t.text + "\"";
			}
			return s;
		}
		return "unknown command " + cmd;
	}

	static float num(string s) {
		return float.Parse(s.Trim(), CultureInfo.InvariantCulture);
	}
}
