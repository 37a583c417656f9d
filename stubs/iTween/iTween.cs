// Stand-in for the iTween plugin: as in the real one, each tween is an iTween component on the tweened
// object, run by its Update. MoveTo ("position" Vector3, or "x"/"y"/"z" floats; "time", default 1;
// easeOutExpo; "oncomplete" sent as a message to the object) and ShakePosition (ends where it began).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	static readonly List<iTween> live = new List<iTween>();
	bool shake, begun, stopped;
	Hashtable args;
	Vector3 from, to, amount;
	float time = 1, elapsed;
	string oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var t = add(target);
		t.args = args;
		if (args.ContainsKey("time")) t.time = Convert.ToSingle(args["time"]);
		t.oncomplete = args["oncomplete"] as string;
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		var t = add(target);
		t.shake = true;
		t.amount = amount;
		t.time = time;
	}

	// Stops every tween in the scene.
	public static void Stop()
	{
		foreach (var t in live.ToArray()) t.stop();
	}

	// A new tween replaces the ones running on the same object, as iTween does for tweens of one kind.
	static iTween add(GameObject target)
	{
		live.RemoveAll(t => t == null);
		foreach (var t in live.ToArray()) if (t.gameObject == target) t.stop();
		var tw = target.AddComponent<iTween>();
		live.Add(tw);
		return tw;
	}

	void stop()
	{
		live.Remove(this);
		if (stopped) return;
		stopped = true;
		if (this == null) return;
		if (shake && begun) transform.position = from;
		Destroy(this);
	}

	void Update()
	{
		if (stopped) return;
		if (!begun)
		{
			begun = true;
			from = transform.position;
			to = from;
			if (!shake)
			{
				if (args.ContainsKey("position")) to = (Vector3)args["position"];
				if (args.ContainsKey("x")) to.x = Convert.ToSingle(args["x"]);
				if (args.ContainsKey("y")) to.y = Convert.ToSingle(args["y"]);
				if (args.ContainsKey("z")) to.z = Convert.ToSingle(args["z"]);
			}
		}
		elapsed += Time.deltaTime;
		float pct = time <= 0 ? 1 : Math.Min(1, elapsed / time);
		if (pct >= 1)
		{
			transform.position = shake ? from : to;
			stop();
			if (oncomplete != null) gameObject.SendMessage(oncomplete);
			return;
		}
		if (shake)
		{
			float k = 1 - pct;
			transform.position = from + new Vector3(UnityEngine.Random.Range(-amount.x, amount.x) * k,
				UnityEngine.Random.Range(-amount.y, amount.y) * k, UnityEngine.Random.Range(-amount.z, amount.z) * k);
		}
		else
		{
			float e = 1 - (float)Math.Pow(2, -10 * pct); // easeOutExpo
			transform.position = from + (to - from) * e;
		}
	}
}
