// Stand-in for iTween (pixelplacement), a small working replacement written from its callers.
// MoveTo, RotateTo and ScaleTo run as an iTween component on the target, advanced in its Update by Time.deltaTime;
// MoveUpdate eases the position toward its target at each call, with no component.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private const int Move = 0;
	private const int Rotate = 1;
	private const int Scale = 2;

	private class Tween
	{
		public int Kind;
		public bool IsLocal;
		public Vector3 From;
		public Vector3 To;
		public float Time;
		public float Elapsed;
		public string EaseType;
		public string OnComplete;
	}

	// One running tween of each kind (move, rotate, scale); a new one of the same kind replaces it.
	private Tween[] tweens = new Tween[3];

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Move);
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Rotate);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Scale);
	}

	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		bool isLocal = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		Vector3 from = Read(target.transform, Move, isLocal);
		Vector3 to = Target(from, args);
		float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		float t = time <= 0f ? 1f : Math.Min(1f, UnityEngine.Time.deltaTime / time);
		Write(target.transform, Move, isLocal, Between(from, to, t));
	}

	private static void Launch(GameObject target, Hashtable args, int kind)
	{
		Tween tween = new Tween();
		tween.Kind = kind;
		tween.IsLocal = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		tween.From = Read(target.transform, kind, tween.IsLocal);
		tween.To = Target(tween.From, args);
		tween.Time = args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.EaseType = args.Contains("easetype") ? (string)args["easetype"] : "linear";
		tween.OnComplete = args.Contains("oncomplete") ? (string)args["oncomplete"] : null;
		iTween runner = target.GetComponent<iTween>();
		if (runner == null)
		{
			runner = target.AddComponent<iTween>();
		}
		runner.tweens[kind] = tween;
	}

	public virtual void Update()
	{
		// Over a copy: an oncomplete may start new tweens, which begin on the next frame.
		Tween[] running = (Tween[])tweens.Clone();
		foreach (Tween tween in running)
		{
			if (tween == null || tweens[tween.Kind] != tween)
			{
				continue;
			}
			tween.Elapsed += UnityEngine.Time.deltaTime;
			if (tween.Elapsed < tween.Time)
			{
				Write(transform, tween.Kind, tween.IsLocal, Between(tween.From, tween.To, Ease(tween.EaseType, tween.Elapsed / tween.Time)));
				continue;
			}
			// The end lands exactly on the target values.
			Write(transform, tween.Kind, tween.IsLocal, tween.To);
			tweens[tween.Kind] = null;
			if (tween.OnComplete != null)
			{
				gameObject.SendMessage(tween.OnComplete);
			}
		}
	}

	private static Vector3 Target(Vector3 current, Hashtable args)
	{
		Vector3 to = current;
		if (args.Contains("x"))
		{
			to.x = Convert.ToSingle(args["x"]);
		}
		if (args.Contains("y"))
		{
			to.y = Convert.ToSingle(args["y"]);
		}
		if (args.Contains("z"))
		{
			to.z = Convert.ToSingle(args["z"]);
		}
		return to;
	}

	private static Vector3 Read(Transform t, int kind, bool isLocal)
	{
		if (kind == Move)
		{
			return isLocal ? t.localPosition : t.position;
		}
		if (kind == Rotate)
		{
			return isLocal ? t.localEulerAngles : t.eulerAngles;
		}
		return t.localScale;
	}

	private static void Write(Transform t, int kind, bool isLocal, Vector3 value)
	{
		if (kind == Move && isLocal)
		{
			t.localPosition = value;
		}
		else if (kind == Move)
		{
			t.position = value;
		}
		else if (kind == Rotate && isLocal)
		{
			t.localEulerAngles = value;
		}
		else if (kind == Rotate)
		{
			t.eulerAngles = value;
		}
		else
		{
			t.localScale = value;
		}
	}

	private static Vector3 Between(Vector3 from, Vector3 to, float t)
	{
		return new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
	}

	// Robert Penner's easing curves, the ones the callers name; t runs from 0 to 1.
	private static float Ease(string easeType, float t)
	{
		float u = t - 1f;
		switch (easeType)
		{
		case "easeOutCubic":
			return u * u * u + 1f;
		case "easeOutQuart":
			return 1f - u * u * u * u;
		case "easeOutQuint":
			return u * u * u * u * u + 1f;
		case "easeInOutQuad":
			return t < 0.5f ? 2f * t * t : 1f - 2f * u * u;
		default:
			return t;
		}
	}
}
