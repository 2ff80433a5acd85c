// Stand-in for iTween, the tween plug-in: ScaleFrom and ScaleTo run over time as a component on
// the target; "LoopType" "loop" starts the tween again each time it ends.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 from, to;
	private float duration, elapsed;
	private bool loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleFrom(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		Launch(target, Read(args, scale), scale, args);
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 scale = target.transform.localScale;
		Launch(target, scale, Read(args, scale), args);
	}

	private static Vector3 Read(Hashtable args, Vector3 v)
	{
		return new Vector3(Value(args, "x", v.x), Value(args, "y", v.y), Value(args, "z", v.z));
	}

	private static float Value(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	private static void Launch(GameObject target, Vector3 from, Vector3 to, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.duration = Value(args, "time", 1);
		tween.loop = args.ContainsKey("looptype") && args["looptype"].ToString() == "loop";
		target.transform.localScale = from;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		// The tween is linear here, unlike iTween, which eases with easeOutExpo by default, and
		// other keys such as delay and easetype are ignored.
		transform.localScale = Vector3.Lerp(from, to, elapsed / duration);
		if (elapsed < duration) return;
		if (loop) elapsed = 0;
		else Destroy(this);
	}
}
