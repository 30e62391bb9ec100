// Replacement for iTween, the tweening library the game uses, written from its callers here: a
// tween is a component on its object that, after "delay", moves the position ("x", "y", "z";
// local when "islocal") or fades the alpha of the GUITexture and GUIText colours ("alpha") over
// "time" seconds of game time, eased, and then removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeInOutExpo, easeOutSine }

	Hashtable args;
	bool fade, local, running;
	float delay, duration, elapsed;
	Vector3 from, to;
	float alphaFrom, alphaTo;

	/// <summary>Pairs of name and value, as the tweens take them.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool fade)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = fade;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.delay = Number("delay", args, 0f);
		tween.duration = Number("time", args, 1f);
	}

	static float Number(string name, Hashtable args, float fallback)
	{
		return args.ContainsKey(name) ? Convert.ToSingle(args[name]) : fallback;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (!running)
		{
			running = true;
			from = local ? transform.localPosition : transform.position;
			to = new Vector3(Number("x", args, from.x), Number("y", args, from.y), Number("z", args, from.z));
			alphaFrom = GetComponent<GUITexture>() != null ? GetComponent<GUITexture>().color.a : GetComponent<GUIText>() != null ? GetComponent<GUIText>().color.a : 1f;
			alphaTo = Number("alpha", args, alphaFrom);
		}
		float t = duration <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
		float k = t >= 1f ? 1f : Ease((EaseType)args["easetype"], t);
		if (fade)
		{
			float a = alphaFrom + (alphaTo - alphaFrom) * k;
			GUITexture texture = GetComponent<GUITexture>();
			GUIText text = GetComponent<GUIText>();
			if (texture != null) texture.color = new Color(texture.color.r, texture.color.g, texture.color.b, a);
			if (text != null) text.color = new Color(text.color.r, text.color.g, text.color.b, a);
		}
		else if (local)
		{
			transform.localPosition = from + (to - from) * k;
		}
		else
		{
			transform.position = from + (to - from) * k;
		}
		if (t >= 1f) Destroy(this);
	}

	static float Ease(EaseType ease, float t)
	{
		switch (ease)
		{
			case EaseType.easeInOutSine: return -0.5f * (MathF.Cos(MathF.PI * t) - 1f);
			case EaseType.easeOutSine: return MathF.Sin(t * MathF.PI / 2f);
			case EaseType.easeInOutExpo:
				return t < 0.5f ? 0.5f * MathF.Pow(2f, 20f * t - 10f) : 1f - 0.5f * MathF.Pow(2f, -20f * t + 10f);
			default: return t;
		}
	}
}
