// A small working replacement for the iTween plug-in, written from the game's own calls: Hash, and
// ScaleTo, MoveTo and FadeTo, which take an object's scale, position ("x", "y" or "position") or
// TextMesh alpha to the given value over "time" seconds of game time with the given ease
// ("easetype": an EaseType or its name). Keys match whatever their case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutExpo, easeOutBack }

	enum Kind { Scale, Move, Fade }
	Kind kind;
	Vector3 from, to;
	float duration, elapsed;
	EaseType ease;

	public static Hashtable Hash(params object[] args) {
		var table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[((string)args[i]).ToLowerInvariant()] = args[i + 1];
		return table;
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Vector3 scale = target.transform.localScale;
		Begin(target, args, Kind.Scale, scale, Towards(scale, args));
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Vector3 position = target.transform.position;
		Begin(target, args, Kind.Move, position, args.ContainsKey("position") ? (Vector3)args["position"] : Towards(position, args));
	}

	/// <summary>Fades the object's TextMesh colour to "alpha".</summary>
	public static void FadeTo(GameObject target, Hashtable args) {
		TextMesh text = target.GetComponent<TextMesh>();
		Begin(target, args, Kind.Fade, new Vector3(text == null ? 1 : text.color.a, 0, 0), new Vector3(Number(args["alpha"]), 0, 0));
	}

	static Vector3 Towards(Vector3 now, Hashtable args) {
		return new Vector3(args.ContainsKey("x") ? Number(args["x"]) : now.x, args.ContainsKey("y") ? Number(args["y"]) : now.y, args.ContainsKey("z") ? Number(args["z"]) : now.z);
	}

	static float Number(object value) { return Convert.ToSingle(value); }

	static void Begin(GameObject target, Hashtable args, Kind kind, Vector3 from, Vector3 to) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.from = from;
		tween.to = to;
		tween.duration = args.ContainsKey("time") ? Number(args["time"]) : 1;
		object ease = args["easetype"];
		tween.ease = ease == null ? EaseType.easeOutExpo : ease is EaseType ? (EaseType)ease : (EaseType)Enum.Parse(typeof(EaseType), ease.ToString(), true);
	}

	float Eased(float t) {
		if (t >= 1) return 1;
		if (ease == EaseType.linear) return t;
		if (ease == EaseType.easeOutExpo) return 1 - (float)Math.Pow(2, -10 * t);
		const float s = 1.70158f;
		t -= 1;
		return t * t * ((s + 1) * t + s) + 1;
	}

	void Update() {
		elapsed += Time.deltaTime;
		Vector3 value = Vector3.Lerp(from, to, Eased(duration <= 0 ? 1 : elapsed / duration));
		if (kind == Kind.Scale) transform.localScale = value;
		if (kind == Kind.Move) transform.position = value;
		TextMesh text = GetComponent<TextMesh>();
		if (kind == Kind.Fade && text != null) text.color = new Color(text.color.r, text.color.g, text.color.b, value.x);
		if (elapsed >= duration) enabled = false;
	}
}
