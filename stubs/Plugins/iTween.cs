// A small replacement for the iTween plug-in, written from the scripts' calls: each tween is a
// component on its object that carries the position, scale or rotation to a target, then sends
// "oncomplete".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	string tweenName;
	string kind;
	float delay;
	float time;
	float elapsed;
	bool started;
	bool overshoot;
	string oncomplete;
	bool[] axes = new bool[3];
	float[] to = new float[3];
	float[] from = new float[3];

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable(System.StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	static Hashtable Target(Vector3 v, float time) {
		return Hash("x", v.x, "y", v.y, "z", v.z, "time", time);
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) {
		Launch(target, "move", Target(position, time), false);
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, "move", args, false);
	}

	public static void MoveFrom(GameObject target, Vector3 position, float time) {
		Launch(target, "move", Target(position, time), true);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, "scale", Target(scale, time), false);
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, "scale", args, false);
	}

	public static void ScaleFrom(GameObject target, Vector3 scale, float time) {
		Launch(target, "scale", Target(scale, time), true);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time) {
		Launch(target, "rotate", Target(rotation, time), false);
	}

	public static void StopByName(string name) {
		foreach (iTween tween in FindObjectsOfType(typeof(iTween))) {
			if (tween.tweenName == name) Destroy(tween);
		}
	}

	/// <summary>
	/// Only the axes named among x, y, z change; a From tween puts the object at the value and
	/// carries it back to where it stood.
	/// </summary>
	static void Launch(GameObject target, string kind, Hashtable args, bool isFrom) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.tweenName = (string)args["name"];
		tween.delay = System.Convert.ToSingle(args["delay"] ?? 0);
		tween.time = System.Convert.ToSingle(args["time"] ?? 0);
		tween.overshoot = (string)args["EaseType"] == "easeOutBack";
		tween.oncomplete = (string)args["oncomplete"];
		float[] now = tween.Get();
		string[] names = { "x", "y", "z" };
		for (int i = 0; i < 3; i++) {
			tween.axes[i] = args.ContainsKey(names[i]);
			tween.to[i] = tween.axes[i] ? System.Convert.ToSingle(args[names[i]]) : now[i];
		}
		if (isFrom) {
			tween.Set(tween.to);
			tween.to = now;
		}
	}

	float[] Get() {
		Vector3 v = kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;
		return new float[] { v.x, v.y, v.z };
	}

	void Set(float[] v) {
		Vector3 value = new Vector3(v[0], v[1], v[2]);
		if (kind == "move") {
			transform.position = value;
		} else if (kind == "scale") {
			transform.localScale = value;
		} else {
			transform.rotation = Quaternion.Euler(value);
		}
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed + 0.001f < delay) return;
		if (!started) {
			started = true;
			from = Get();
			// The newest tween of a kind wins: those of its kind already running on the object end.
			foreach (iTween other in gameObject.GetComponents<iTween>()) {
				if (other != this && other.started && other.kind == kind) Destroy(other);
			}
		}
		float t = time <= 0 ? 1 : System.Math.Min((elapsed + 0.001f - delay) / time, 1);
		// easeOutBack overshoots the target a little before settling on it.
		float eased = overshoot ? 1 + 2.70158f * (t - 1) * (t - 1) * (t - 1) + 1.70158f * (t - 1) * (t - 1) : t;
		float[] v = Get();
		for (int i = 0; i < 3; i++) {
			if (axes[i]) v[i] = from[i] + (to[i] - from[i]) * eased;
		}
		if (axes[0] || axes[1] || axes[2]) Set(v);
		if (t < 1) return;
		Destroy(this);
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}
}
