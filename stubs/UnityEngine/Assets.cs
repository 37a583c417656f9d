// Stand-in for the Unity engine: assets and built-in components (Resources, textures, sprites, renderers,
// Camera, Animator, Animation, GUI, WWW) and the Android activity behind AndroidJavaClass.
// Rendering, GUI and audio hold values only: nothing is drawn or heard.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// Registered assets (Host.addResource), else a text file under the output's Resources/, else a blank
	/// placeholder for art types (an untyped Load gives a Texture2D), else null.
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, null); }
		public static Object Load(string path, Type type)
		{
			if (type == typeof(Object)) type = null;
			if (Host.resources.TryGetValue(path, out var asset)) return type is null || type.IsInstanceOfType(asset) ? asset : null;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			foreach (var ext in new[] { ".xml", ".txt", ".bytes", ".json" })
			{
				string f = Path.Combine(dir, path + ext);
				if (File.Exists(f) && (type is null || type.IsAssignableFrom(typeof(TextAsset))))
					return new TextAsset(File.ReadAllBytes(f)) { name = Path.GetFileName(path) };
			}
			string n = Path.GetFileName(path);
			if (type is null || type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D { name = n };
			if (type == typeof(Sprite)) return new Sprite { name = n };
			if (type == typeof(AudioClip)) return new AudioClip { name = n };
			if (type == typeof(RuntimeAnimatorController)) return new RuntimeAnimatorController { name = n };
			return null;
		}
		public static void UnloadUnusedAssets() { }
	}

	public class TextAsset : Object
	{
		readonly byte[] data;
		internal TextAsset(byte[] bytes) { data = bytes; }
		public byte[] bytes { get { return data; } }
		public string text { get { return WWW.decode(data); } }
	}

	public class Texture : Object
	{
		public int width = 100, height = 100;
	}
	public class Texture2D : Texture
	{
		internal Texture2D() { }
	}
	public class Sprite : Object
	{
		internal Sprite() { }
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100)
		{
			return new Sprite { texture = texture, rect = rect, name = texture is null ? "" : texture.name };
		}
	}
	public class AudioClip : Object { }
	public class AudioSource : Behaviour { }
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}
	public class Renderer : Component
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
		public int sortingOrder;
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	/// Orthographic, looking along +z; Camera.main is the enabled camera on an active object tagged "MainCamera".
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public bool orthographic = true; // always, whatever it holds
		public static Camera main
		{
			get
			{
				foreach (var c in Host.cams) if (c.running && c.go.tag == "MainCamera") return c;
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float w = Screen.width, h = Screen.height;
			return new Vector3(c.x + (p.x / w * 2 - 1) * orthographicSize * w / h, c.y + (p.y / h * 2 - 1) * orthographicSize, c.z + p.z);
		}
		internal Vector3 worldToScreen(Vector3 p)
		{
			Vector3 c = transform.position;
			float w = Screen.width, h = Screen.height, s = orthographicSize == 0 ? 1 : orthographicSize;
			return new Vector3(((p.x - c.x) / (s * w / h) + 1) / 2 * w, ((p.y - c.y) / s + 1) / 2 * h, p.z - c.z);
		}
	}

	public class RuntimeAnimatorController : Object
	{
		internal string defaultState; // set by Host.addController
	}

	/// Plays the clip that Host.addClip registered for a state name (an unknown state is a blank clip).
	/// Events send their method name to this object when the clip time reaches them.
	public class Animator : Behaviour
	{
		public float speed = 1;
		RuntimeAnimatorController controller;
		string state;
		Host.Clip clip;
		float t, last; // clip time, and the time up to which events have fired
		int playCount;

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return controller; }
			set { controller = value; if (running) playDefault(); }
		}
		// Becoming enabled and active starts the controller's default state, as Unity does.
		internal override void activate() { if (enabled) playDefault(); }
		void playDefault()
		{
			if (!(controller is null) && controller.defaultState != null) Play(controller.defaultState, -1, 0);
		}

		// Without a time, a state that is already playing goes on.
		public void Play(string stateName) { if (stateName != state) Play(stateName, -1, 0); }
		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			playCount++;
			Host.clips.TryGetValue(stateName ?? "", out clip);
			float len = clip is null ? 0 : clip.length;
			if (!(clip is null) && clip.loop && len > 0) normalizedTime -= (float)Math.Floor(normalizedTime);
			else normalizedTime = Mathf.Clamp01(normalizedTime);
			t = normalizedTime * len;
			last = t > 0 ? t : -1; // events before the start time do not fire
		}

		internal void advance()
		{
			if (clip is null || !running) return;
			int g = playCount;
			float len = clip.length, nt = t + Time.deltaTime * Math.Max(0, speed);
			if (clip.loop && len > 0)
				while (nt >= len)
				{
					if (!fire(len, g)) return;
					nt -= len; t = 0; last = -1;
				}
			else if (nt > len) nt = len;
			if (fire(nt, g)) t = nt;
		}
		// Fires the events in (last, upTo]; false if one of them changed the state or stopped the animator.
		bool fire(float upTo, int g)
		{
			foreach (var e in clip.events)
			{
				if (e.Key <= last || e.Key > upTo) continue;
				last = t = e.Key;
				go.SendMessage(e.Value);
				if (playCount != g || !running) return false;
			}
			last = upTo;
			return true;
		}
	}

	public class Animation : Behaviour
	{
		public bool Play() { return true; }
		public void Stop() { }
	}

	public static class GUI
	{
		public static Color color;
		public static void Label(Rect position, string text) { }
	}

	/// A real download (http/https) or file read (file:// or a plain path) on a background task.
	public class WWW : IDisposable
	{
		static readonly HttpClient http = new HttpClient();
		readonly Task task;
		byte[] data;
		string err;

		public WWW(string url)
		{
			task = Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("http://") || url.StartsWith("https://"))
					{
						var r = await http.GetAsync(url);
						if (r.IsSuccessStatusCode) data = await r.Content.ReadAsByteArrayAsync();
						else err = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
					else data = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
				}
				catch (Exception e) { err = e.Message; }
			});
		}
		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? err : null; } }
		public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }
		public string text { get { return decode(bytes); } }
		internal void wait() { task.Wait(TimeSpan.FromSeconds(60)); }
		public void Dispose() { }
		internal static string decode(byte[] b)
		{
			string s = Encoding.UTF8.GetString(b ?? new byte[0]);
			return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
		}
	}

	/// The game's Java side: `new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity")`
	/// is the activity. initPay answers initok; startPay answers payFail with the code (payOK only when
	/// Host.payAnswersOK), through UnitySendMessage to the object named Host.androidReceiver. Other calls do nothing.
	public class AndroidJavaObject : IDisposable
	{
		internal bool activity;
		internal AndroidJavaObject() { }
		public T GetStatic<T>(string fieldName)
		{
			if (this is AndroidJavaClass c && c.className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject { activity = true };
			return default(T);
		}
		public void Call(string methodName, params object[] args)
		{
			if (!activity) return;
			string arg = args != null && args.Length > 0 && args[0] != null ? args[0].ToString() : "";
			if (methodName == "initPay") Host.answer("initok", "");
			else if (methodName == "startPay") Host.answer(Host.payAnswersOK ? "payOK" : "payFail", arg);
		}
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		internal readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
	}
}

namespace UnityEngine.Sprites
{
	// Only named by a using directive (MovieClip.cs).
	public static class DataUtility { }
}
