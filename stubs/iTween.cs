// Stand-in for iTween, the tweening library the scripts call: a small working replacement written from
// its callers. Linear tweens of position, scale and rotation over scaled time, with loops and "oncomplete".
// A new tween of the same kind replaces the running one, unless it asks for exactly the same thing (as a
// script's Update does every frame): then the running one goes on.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop, pingPong }

	string kind;
	Hashtable args;
	bool by, isLocal, forward = true, done;
	Vector3 from, to;
	float duration, elapsed;
	LoopType loopType;
	GameObject completeTarget;
	string complete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args, false);
	public static void MoveTo(GameObject target, Vector3 position, float time) => MoveTo(target, Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
	public static void MoveBy(GameObject target, Hashtable args) => Launch(target, "move", args, true);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args, false);
	public static void ScaleBy(GameObject target, Hashtable args) => Launch(target, "scale", args, true);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args, false);
	public static void RotateTo(GameObject target, Vector3 rotation, float time) => RotateTo(target, Hash("x", rotation.x, "y", rotation.y, "z", rotation.z, "time", time));

	static void Launch(GameObject target, string kind, Hashtable args, bool by)
	{
		args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		foreach (iTween running in target.components.OfType<iTween>().Where(t => t.kind == kind && !t.done).ToList())
		{
			if (running.by == by && running.args.Count == args.Count && args.Keys.Cast<object>().All(k => Equals(args[k], running.args[k])))
				return;
			running.done = true;
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.by = by;
		tween.isLocal = args["islocal"] is bool local && local;
		tween.from = tween.Value();
		float[] current = { tween.from.x, tween.from.y, tween.from.z };
		float[] goal = new float[3];
		for (int i = 0; i < 3; i++)
		{
			object given = args[new[] { "x", "y", "z" }[i]];
			float v = given == null ? (by && kind == "scale" ? 1f : by ? 0f : current[i]) : Convert.ToSingle(given);
			goal[i] = !by ? v : kind == "scale" ? current[i] * v : current[i] + v;
			if (kind == "rotate" && !by)
				goal[i] = current[i] + ((goal[i] - current[i]) % 360f + 540f) % 360f - 180f;
		}
		tween.to = new Vector3(goal[0], goal[1], goal[2]);
		// Only time, the axis values, islocal, looptype and the oncomplete keys are read. iTween's
		// "delay" and "speed" arguments are ignored here, so such a tween starts at once and runs
		// for "time", or 1 second without it.
		tween.duration = args["time"] == null ? 1f : Convert.ToSingle(args["time"]);
		tween.loopType = args["looptype"] is LoopType loop ? loop : LoopType.none;
		tween.complete = args["oncomplete"] as string;
		tween.completeTarget = args["oncompletetarget"] as GameObject ?? target;
	}

	Vector3 Value() => kind == "move" ? (isLocal ? transform.localPosition : transform.position)
		: kind == "scale" ? transform.localScale : transform.eulerAngles;

	void Apply(Vector3 v)
	{
		if (kind == "scale") transform.localScale = v;
		else if (kind == "rotate") transform.eulerAngles = v;
		else if (isLocal) transform.localPosition = v;
		else transform.position = v;
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		if (loopType != LoopType.none && elapsed >= duration)
		{
			elapsed = duration > 0f ? elapsed - duration : 0f;
			if (loopType == LoopType.pingPong) forward = !forward;
		}
		// Progress here is always linear and any "easetype" argument is ignored, whereas iTween
		// eases with easeOutExpo by default.
		float t = duration <= 0f || elapsed >= duration - 1e-5f ? 1f : elapsed / duration;
		Vector3 a = forward ? from : to, b = forward ? to : from;
		Apply(a + (b - a) * t);
		if (loopType == LoopType.none && t >= 1f)
		{
			done = true;
			Destroy(this);
			if (complete != null) completeTarget.SendMessage(complete);
		}
	}
}
