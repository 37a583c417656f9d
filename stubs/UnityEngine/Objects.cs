// Stand-in for the Unity engine: the scene graph (Object, GameObject, Component, Transform) and scripts
// (Behaviour, MonoBehaviour, coroutines). The player loop that drives them is Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal int id = ++lastId; // creation order
		internal bool destroyed;    // set at the end of the frame in which Destroy was called
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool dead(Object o) { return o is null || o.destroyed; }
		// As in Unity, a destroyed object equals null and is false.
		public static bool operator ==(Object a, Object b) { return dead(a) ? dead(b) : !dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !dead(o); }
		/// <summary>
		/// Only the reference is compared here, so a destroyed object is not Equal to null; in
		/// Unity, Equals treats a destroyed object as null, as == does.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return id; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static Object Instantiate(Object original) { return Host.instantiate(original); }
		public static void Destroy(Object obj) { if (!dead(obj)) Host.pendingDestroy.Add(obj); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene; // false for prefabs and objects built while Host.building
		internal bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, !Host.building) { }
		internal GameObject(string name, bool scene)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			if (scene) { inScene = true; Host.gos.Add(this); }
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent is null || transform.parent.go.activeInHierarchy); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			bool was = activeInHierarchy;
			active = value;
			Host.activeChanged(this, was);
		}

		public Component AddComponent(string className)
		{
			Type t = Host.findType(className);
			if (t is null) { Host.log("AddComponent: no component class named " + className); return null; }
			return AddComponent(t);
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (inScene) { Host.register(c); if (activeInHierarchy) c.activate(); }
			return c;
		}

		// By class name, as Unity: a component of that class or of a subclass.
		public Component GetComponent(string type)
		{
			Type t = Host.findType(type);
			if (t is null) return null;
			foreach (var c in components) if (t.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach (var c in components) if (c is T found) return found;
			return null;
		}
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

		public void SendMessage(string methodName) { Host.send(new[] { this }, methodName, null, true); }
		public void SendMessage(string methodName, object value) { Host.send(new[] { this }, methodName, value, true); }
		public void BroadcastMessage(string methodName) { Host.send(Host.subtree(this), methodName, null, true); }
		public void BroadcastMessage(string methodName, object value) { Host.send(Host.subtree(this), methodName, value, true); }
		public void SendMessageUpwards(string methodName) { Host.send(Host.ancestors(this), methodName, null, true); }
		public void SendMessageUpwards(string methodName, object value) { Host.send(Host.ancestors(this), methodName, value, true); }

		// Active objects in the scene, at any depth, the first created.
		public static GameObject Find(string name)
		{
			// A name containing '/' is matched as one whole name here, whereas Unity's
			// GameObject.Find reads it as a path down the hierarchy.
			foreach (var g in Host.gos) if (!g.destroyed && g.name == name && g.activeInHierarchy) return g;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public Component GetComponent(string type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void BroadcastMessage(string methodName) { go.BroadcastMessage(methodName); }
		public void BroadcastMessage(string methodName, object value) { go.BroadcastMessage(methodName, value); }
		// Called when the component's object becomes active in the scene (or it is added to such an object).
		internal virtual void activate() { }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				// This setter sends no OnEnable or OnDisable, unlike Unity. Turning a script on
				// only calls activate, which runs Awake at most once.
				if (value && go.inScene && go.activeInHierarchy) activate();
			}
		}
		internal bool running { get { return !destroyed && _enabled && go.inScene && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public MonoBehaviour() { }
		internal override void activate()
		{
			if (awoken) return;
			awoken = true;
			Host.callMessage(this, "Awake");
		}
		// Runs the named IEnumerator method (any visibility) up to its first yield.
		public Coroutine StartCoroutine(string methodName)
		{
			var m = Host.findMessage(GetType(), methodName, null);
			if (m is null) { Host.log("StartCoroutine: " + GetType().Name + " has no method " + methodName); return null; }
			return Host.call(this, m, null);
		}
		public static void print(object message) { Host.log(message == null ? "Null" : message.ToString()); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;   // what it last yielded
		internal int frame;     // the frame in which it yielded
		internal bool done;
	}

	public sealed class WaitForEndOfFrame { }

	/// Position, rotation (about z only) and scale relative to the parent. World values compose the parent chain.
	public sealed class Transform : Component, IEnumerable
	{
		/// <summary>
		/// The x and y euler angles are stored and read back but play no part in toWorld, toLocal,
		/// rotation or Translate, unlike Unity, which rotates about all three axes.
		/// </summary>
		internal Vector3 lp, ls = Vector3.one, le; // local position, scale, euler angles (as set)
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform() { }

		internal float worldZ { get { return le.z + (_parent is null ? 0 : _parent.worldZ); } }
		Vector3 lossy
		{
			get
			{
				var p = _parent is null ? Vector3.one : _parent.lossy;
				return new Vector3(p.x * ls.x, p.y * ls.y, p.z * ls.z);
			}
		}
		// Local point of this transform -> world point.
		Vector3 toWorld(Vector3 v)
		{
			var p = lp + rot(new Vector3(ls.x * v.x, ls.y * v.y, ls.z * v.z), le.z);
			return _parent is null ? p : _parent.toWorld(p);
		}
		Vector3 toLocal(Vector3 w)
		{
			var p = rot((_parent is null ? w : _parent.toLocal(w)) - lp, -le.z);
			return new Vector3(div(p.x, ls.x), div(p.y, ls.y), div(p.z, ls.z));
		}
		static Vector3 rot(Vector3 v, float deg)
		{
			if (deg == 0) return v;
			double r = deg * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c - v.y * s), (float)(v.x * s + v.y * c), v.z);
		}
		static float div(float a, float b) { return b == 0 ? 0 : a / b; }
		// Unity reads angles back in 0..360.
		static float norm(float a) { a %= 360; if (a < 0) a += 360; return a >= 360 ? 0 : a; }

		public Vector3 position
		{
			get { return _parent is null ? lp : _parent.toWorld(lp); }
			set { lp = _parent is null ? value : _parent.toLocal(value); }
		}
		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return new Vector3(norm(le.x), norm(le.y), norm(le.z)); } set { le = value; } }
		public Vector3 eulerAngles
		{
			get { return new Vector3(norm(le.x), norm(le.y), norm(worldZ)); }
			set { le = new Vector3(value.x, value.y, value.z - (_parent is null ? 0 : _parent.worldZ)); }
		}
		public Quaternion rotation
		{
			get { return Quaternion.fromZ(worldZ); }
			set { le.z = value.zDegrees - (_parent is null ? 0 : _parent.worldZ); }
		}

		// Unity 4: a new parent keeps the world position, rotation and scale.
		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (ReferenceEquals(value, _parent)) return;
				for (var p = value; !(p is null); p = p._parent) if (ReferenceEquals(p, this)) return;
				Vector3 wp = position, wl = lossy;
				float wz = worldZ;
				bool was = go.activeInHierarchy;
				if (!(_parent is null)) _parent.children.Remove(this);
				_parent = value;
				if (!(value is null)) value.children.Add(this);
				lp = value is null ? wp : value.toLocal(wp);
				le.z = wz - (value is null ? 0 : value.worldZ);
				var pl = value is null ? Vector3.one : value.lossy;
				ls = new Vector3(pl.x == 0 ? ls.x : wl.x / pl.x, pl.y == 0 ? ls.y : wl.y / pl.y, pl.z == 0 ? ls.z : wl.z / pl.z);
				if (!(value is null) && value.go.inScene && !go.inScene) Host.enterScene(go);
				else Host.activeChanged(go, was);
			}
		}

		// Direct children only, inactive ones included, exact name.
		public Transform Find(string name)
		{
			// A path such as "a/b" is compared here as one whole name, whereas Unity's
			// Transform.Find follows it down through the children.
			foreach (var c in children) if (c.go.name == name) return c;
			return null;
		}
		public Transform FindChild(string name) { return Find(name); }
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
		public void Translate(Vector3 translation) { position = position + rot(translation, worldZ); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
