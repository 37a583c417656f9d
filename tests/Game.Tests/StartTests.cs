/*
 * Xunit tests drive the game from its start through the main screen: starting loads the config
 * values, the start button opens the intro movie and later the level map, the options dialog and
 * the quit prompt answer clicks and Escape, and in web mode the config and level come from a local
 * HTTP server. The tests reach each state with Play's helpers and act through Host's clicks, keys
 * and frame steps. mainUp counts the main window as ready only once no transition is in progress.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>The game start, the main screen and the start button, through play/'s scene.</summary>
public class StartTests {
	static bool mainUp() {
		return GameObject.Find("windowMain(Clone)") != null && !GameConfig.isProgress;
	}

	[Fact]
	public void startLoadsTheConfigAndOpensTheMainScreen() {
		Play.start();
		// Right after the start the loading transition is already under way, before the main
		// window exists.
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

	[Fact]
	public void startButtonOpensTheIntroMovieFirstAndLaterTheMap() {
		Play.toMain();
		Assert.True(Play.until(() => SoundManager.instance.currentSound == "SoundMain", 5));
		Assert.True(Host.click("btn1Start"));
		Assert.True(Play.until(() => GameObject.Find("windowPiantou(Clone)") != null && !GameConfig.isProgress, 5));
		Assert.True(Play.until(() => GameObject.Find("windowLevel(Clone)") != null && !GameConfig.isProgress, 10));
		// Once the level 1 guide has shown, Start goes straight to the map.
		PlayerPerfsData.setNewHandType(1);
		Host.key(KeyCode.Escape);
		Assert.True(Play.until(mainUp, 5));
		Assert.True(Host.click("btn1Start"));
		// Waiting first for a transition to begin and then for it to end makes sure the map found
		// afterwards is the one this click opened.
		Assert.True(Play.until(() => GameConfig.isProgress, 1));
		Assert.True(Play.until(() => !GameConfig.isProgress, 5));
		Assert.NotNull(GameObject.Find("windowLevel(Clone)"));
		Assert.Equal("SoundMain", SoundManager.instance.currentSound);
		// A second request during the transition (Escape to the main screen) is ignored.
		Assert.True(Host.click("btn1"));
		Host.key(KeyCode.Escape);
		Assert.True(Play.until(() => GameObject.Find("player(Clone)") != null && !GameConfig.isProgress, 10));
		Assert.Null(GameObject.Find("windowMain(Clone)"));
		Assert.Equal("SoundGame1", SoundManager.instance.currentSound);
	}

	[Fact]
	public void optionsDialogClosesAndEscapeOffersToQuit() {
		Play.toMain();
		Assert.True(Host.click("btn3Option "));
		Assert.NotNull(GameObject.Find("i"));
		Assert.True(Host.click("btn1Start"));
		// Start clicked while the options dialog is open does not begin a transition.
		Assert.False(GameConfig.isProgress);
		Assert.True(Host.click("btnOK"));
		Assert.Null(GameObject.Find("i"));
		Host.key(KeyCode.Escape);
		Assert.True(Host.click("btnCancel"));
		Assert.Null(GameObject.Find("extPrompt"));
		// Cancel leaves the game running, and only OK sets quit.
		Assert.False(Host.quit);
		Host.key(KeyCode.Escape);
		Assert.True(Host.click("btnOK"));
		Assert.True(Host.quit);
	}

	/// <summary>--web: the config and the level come over HTTP from a server of the test's own on 127.0.0.1.</summary>
	[Fact]
	public void webLoadsTheConfigAndLevelsOverHttp() {
		// Binding to port 0 lets the system pick a free port, which is read and then released so
		// HttpListener can take it.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
		free.Stop();
		List<string> asked = new List<string>();
		HttpListener http = new HttpListener();
		http.Prefixes.Add(url);
		http.Start();
		string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", "level");
		System.Threading.Tasks.Task.Run(() => {
			while (http.IsListening) {
				HttpListenerContext c;
				try { c = http.GetContext(); } catch (HttpListenerException) { return; }
				string name = c.Request.Url.AbsolutePath.TrimStart('/');
				// The server loop runs on another thread, so asked is written and read under the
				// same lock.
				lock (asked) asked.Add(name);
				byte[] body = File.ReadAllBytes(Path.Combine(dir, name));
				c.Response.OutputStream.Write(body, 0, body.Length);
				c.Response.Close();
			}
		});
		try {
			Play.start();
			// As play/'s --web sets them (after the start, which resets the statics; the config loads later).
			GameConfig.isweb = true;
			GameConfig.webURL = url;
			Assert.True(Play.until(() => GameObject.Find("btn1Start") != null && !GameConfig.isProgress, 15));
			Assert.Equal(1000f, CharactorDATA.speedNum);
			Play.enterLevel(1);
			// The config has to be fetched before level 1, in that order.
			lock (asked) Assert.Equal(new[] { "config.xml", "level1.xml" }, asked);
		} finally {
			// Stopping the listener makes GetContext throw HttpListenerException, which ends the
			// server loop.
			http.Stop();
		}
	}
}
