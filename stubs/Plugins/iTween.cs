// Stand-in for the iTween asset: Hash, and linear MoveTo and ScaleFrom with the keys the scripts pass.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;
	bool scale;
	Vector3 from, to;
	float elapsed, last;

	public static Hashtable Hash(params object[] args) {
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) => target.AddComponent<iTween>().args = args;

	// Starts at the given scale and goes back to the object's own.
	public static void ScaleFrom(GameObject target, Hashtable args) {
		var t = target.AddComponent<iTween>();
		t.args = args;
		t.scale = true;
		t.to = target.transform.localScale;
		t.from = t.With(t.to);
		target.transform.localScale = t.from;
	}

	Vector3 With(Vector3 v) => new Vector3(Get("x", v.x), Get("y", v.y), Get("z", v.z));
	float Get(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	bool Is(string key) => args.ContainsKey(key) && (bool)args[key];

	Vector3 Value {
		get => scale ? transform.localScale : Is("isLocal") ? transform.localPosition : transform.position;
		set { if (scale) transform.localScale = value; else if (Is("isLocal")) transform.localPosition = value; else transform.position = value; }
	}

	void Start() {
		if (!scale) { from = Value; to = With(from); }
		last = Time.realtimeSinceStartup;
	}

	void Update() {
		elapsed += Is("ignoretimescale") ? Time.realtimeSinceStartup - last : Time.deltaTime;
		last = Time.realtimeSinceStartup;
		float time = Get("time", 1);
		Value = Vector3.Lerp(from, to, elapsed / time);
		if (elapsed < time) return;
		if ((string)args["looptype"] == "pingpong") {
			(from, to) = (to, from);
			elapsed = 0;
			return;
		}
		Destroy(this);
		if (args["oncomplete"] is string message) ((GameObject)args["oncompletetarget"] ?? gameObject).SendMessage(message);
	}
}
