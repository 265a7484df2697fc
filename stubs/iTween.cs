// Stand-in for the iTween tween library, not the real library: only the calls that src/ makes, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens a GameObject over the frames. One iTween component sits on each tweened object and
/// holds its tweens; its Update advances them with Time.deltaTime. A tween that starts replaces
/// the running tweens of the same kind on that object, and a new tween drops the waiting ones
/// of its kind that would start no earlier than it (so the last call wins).
/// </summary>
public class iTween : MonoBehaviour
{
	// The eases src/ names, and the one a tween without easetype takes.
	public enum EaseType
	{
		linear,
		easeOutQuad,
		easeOutExpo,
		easeOutBack
	}

	enum Kind { Fade, Move, MoveFrom, Rotate, Scale, ScaleFrom, PunchScale, Value }

	class Tween
	{
		public Kind kind;
		public string group;          // tweens of one group replace each other
		public Hashtable args;
		public float time, delay;
		public EaseType ease;
		public bool loop;
		public float startAt;         // owner clock time at which it starts
		public bool started, removed;
		public float elapsed;         // time since it started
		public Vector3 from, to;      // position, scale, angles, or (alpha/value, 0, 0)
	}

	readonly List<Tween> tweens = new List<Tween>();
	float clock;

	// ---------------------------------------------------------------- public calls

	/// <summary>Pairs of key and value into a table; keys are read without case.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i].ToString()] = args[i + 1];
		return table;
	}

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, Kind.Fade, args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, Kind.MoveFrom, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, Kind.ScaleFrom, args); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, Kind.PunchScale, args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.Value, args); }

	// ---------------------------------------------------------------- setup

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		if (!target) return;
		Tween t = new Tween();
		t.kind = kind;
		t.args = args;
		t.time = Mathf.Max(0f, GetFloat(args, "time", 1f));
		t.delay = Mathf.Max(0f, GetFloat(args, "delay", 0f));
		t.ease = GetEase(args);
		t.loop = args.ContainsKey("looptype") && string.Equals(args["looptype"].ToString(), "loop", StringComparison.OrdinalIgnoreCase);
		t.group = GroupOf(kind);
		if (kind == Kind.Value)
			t.group += ":" + (args.ContainsKey("onupdate") ? args["onupdate"].ToString() : "");

		iTween owner = target.GetComponent<iTween>();
		if (owner == null)
		{
			if (t.delay <= 0f && t.time <= 0f && !t.loop)
			{
				// Lands in the call itself; no component needed.
				t.startAt = 0f;
				Begin(target, t);
				Finish(target, t);
				return;
			}
			owner = target.AddComponent<iTween>();
		}
		owner.Add(t);
	}

	static string GroupOf(Kind kind)
	{
		switch (kind)
		{
			case Kind.Move: case Kind.MoveFrom: return "move";
			case Kind.Scale: case Kind.ScaleFrom: return "scale";
			case Kind.PunchScale: return "punchscale";
			case Kind.Rotate: return "rotate";
			case Kind.Fade: return "fade";
			default: return "value";
		}
	}

	void Add(Tween t)
	{
		t.startAt = clock + t.delay;
		// Waiting tweens of this kind that would start no earlier are superseded by this one.
		foreach (Tween other in tweens)
			if (!other.removed && !other.started && other.group == t.group && other.startAt >= t.startAt)
				other.removed = true;
		tweens.RemoveAll(x => x.removed);
		tweens.Add(t);
		if (t.delay <= 0f)
		{
			StartTween(t);
			if (t.time <= 0f && !t.loop)
				Complete(t);
		}
	}

	// Starts a tween: drops the running ones of its kind and reads the start values.
	void StartTween(Tween t)
	{
		foreach (Tween other in tweens)
			if (other != t && !other.removed && other.started && other.group == t.group)
				other.removed = true;
		tweens.RemoveAll(x => x.removed);
		Begin(gameObject, t);
	}

	void Complete(Tween t)
	{
		t.removed = true;
		tweens.Remove(t);
		Finish(gameObject, t);
	}

	// ---------------------------------------------------------------- frames

	void Update()
	{
		float dt = Time.deltaTime;
		clock += dt;
		foreach (Tween t in tweens.ToArray())
		{
			if (t.removed) continue;
			if (!t.started)
			{
				if (clock < t.startAt) continue;
				StartTween(t);
				t.elapsed = clock - t.startAt;
			}
			else
			{
				t.elapsed += dt;
			}
			if (t.time <= 0f || t.elapsed >= t.time - 0.00001f)
			{
				if (t.loop)
				{
					Apply(gameObject, t, 1f, true);
					t.elapsed = t.time <= 0f ? 0f : t.elapsed % t.time;
					Apply(gameObject, t, t.elapsed / Math.Max(t.time, 0.0001f), false);
					SendComplete(gameObject, t);
				}
				else
				{
					Complete(t);
				}
			}
			else
			{
				Apply(gameObject, t, t.elapsed / t.time, false);
			}
		}
	}

	// ---------------------------------------------------------------- values

	static void Begin(GameObject go, Tween t)
	{
		t.started = true;
		t.elapsed = 0f;
		Transform tr = go.transform;
		Hashtable a = t.args;
		switch (t.kind)
		{
			case Kind.Fade:
				t.from = new Vector3(GetAlpha(go), 0f, 0f);
				t.to = new Vector3(GetFloat(a, "alpha", 0f), 0f, 0f);
				break;
			case Kind.PunchScale:
				// from is the resting scale, to the punch amount on each axis.
				t.from = tr.localScale;
				t.to = Axes(a, Vector3.zero);
				break;
			case Kind.Value:
				t.from = new Vector3(GetFloat(a, "from", 0f), 0f, 0f);
				t.to = new Vector3(GetFloat(a, "to", 0f), 0f, 0f);
				break;
			default:
				// Move, Rotate and Scale go from now to the axes given; MoveFrom and ScaleFrom jump
				// to the axes given and come back to now.
				Vector3 now = t.kind == Kind.Move || t.kind == Kind.MoveFrom ? tr.position : t.kind == Kind.Rotate ? tr.eulerAngles : tr.localScale;
				bool back = t.kind == Kind.MoveFrom || t.kind == Kind.ScaleFrom;
				t.from = back ? Axes(a, now) : now;
				t.to = back ? now : Axes(a, now);
				if (back) Apply(go, t, 0f, false);
				break;
		}
	}

	// Lands on the end value and sends oncomplete.
	static void Finish(GameObject go, Tween t)
	{
		Apply(go, t, 1f, true);
		SendComplete(go, t);
	}

	static void SendComplete(GameObject go, Tween t)
	{
		if (!t.args.ContainsKey("oncomplete")) return;
		GameObject target = t.args["oncompletetarget"] as GameObject;
		if (target == null) target = go;
		if (target) target.SendMessage(t.args["oncomplete"].ToString(), null, SendMessageOptions.DontRequireReceiver);
	}

	// Sets the object to the point p (0..1) of the tween; at the end exactly on the end value.
	static void Apply(GameObject go, Tween t, float p, bool end)
	{
		if (!go) return;
		Transform tr = go.transform;
		float e = end ? 1f : Ease(t.ease, Mathf.Clamp01(p));
		switch (t.kind)
		{
			case Kind.Fade:
				SetAlpha(go, end ? t.to.x : Mix(t.from.x, t.to.x, e));
				break;
			case Kind.Move:
			case Kind.MoveFrom:
				tr.position = end ? t.to : Mix(t.from, t.to, e);
				break;
			case Kind.Scale:
			case Kind.ScaleFrom:
				tr.localScale = end ? t.to : Mix(t.from, t.to, e);
				break;
			case Kind.Rotate:
				tr.eulerAngles = end ? t.to : new Vector3(
					t.from.x + Mathf.DeltaAngle(t.from.x, t.to.x) * e,
					t.from.y + Mathf.DeltaAngle(t.from.y, t.to.y) * e,
					t.from.z + Mathf.DeltaAngle(t.from.z, t.to.z) * e);
				break;
			case Kind.PunchScale:
				// A shake that dies away and comes back to rest.
				float s = end ? 0f : Mathf.Sin(p * Mathf.PI * 6f) * (1f - p);
				tr.localScale = t.from + t.to * s;
				break;
			case Kind.Value:
				float v = end ? t.to.x : Mix(t.from.x, t.to.x, e);
				GameObject target = t.args["onupdatetarget"] as GameObject;
				if (target == null) target = go;
				if (t.args.ContainsKey("onupdate") && target)
					target.SendMessage(t.args["onupdate"].ToString(), v, SendMessageOptions.DontRequireReceiver);
				break;
		}
	}

	static float Ease(EaseType type, float p)
	{
		switch (type)
		{
			case EaseType.linear:
				return p;
			case EaseType.easeOutBack:
				{
					const float c = 1.70158f;
					float q = p - 1f;
					return 1f + (c + 1f) * q * q * q + c * q * q;
				}
			default:
				return 1f - (1f - p) * (1f - p);
		}
	}

	static float Mix(float a, float b, float e) { return a + (b - a) * e; }
	static Vector3 Mix(Vector3 a, Vector3 b, float e) { return new Vector3(Mix(a.x, b.x, e), Mix(a.y, b.y, e), Mix(a.z, b.z, e)); }

	// The x, y and z keys given; the others keep the values of keep.
	static Vector3 Axes(Hashtable a, Vector3 keep)
	{
		return new Vector3(GetFloat(a, "x", keep.x), GetFloat(a, "y", keep.y), GetFloat(a, "z", keep.z));
	}

	// src/ fades GUITextures only.
	static float GetAlpha(GameObject go)
	{
		GUITexture tex = go.GetComponent<GUITexture>();
		return tex != null ? tex.color.a : 1f;
	}

	static void SetAlpha(GameObject go, float alpha)
	{
		GUITexture tex = go.GetComponent<GUITexture>();
		if (tex == null) return;
		Color c = tex.color;
		c.a = alpha;
		tex.color = c;
	}

	static float GetFloat(Hashtable a, string key, float fallback)
	{
		if (!a.ContainsKey(key) || a[key] == null) return fallback;
		return Convert.ToSingle(a[key], System.Globalization.CultureInfo.InvariantCulture);
	}

	static EaseType GetEase(Hashtable a)
	{
		if (!a.ContainsKey("easetype")) return EaseType.easeOutExpo;
		object v = a["easetype"];
		if (v is EaseType) return (EaseType)v;
		EaseType parsed;
		if (Enum.TryParse(v.ToString(), true, out parsed)) return parsed;
		return EaseType.easeOutExpo;
	}
}
