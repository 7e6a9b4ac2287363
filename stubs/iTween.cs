// A small working replacement for iTween, the third-party animation library that no package registry serves:
// only what the game's scripts call. MoveTo puts an iTween component on the GameObject, which the engine updates
// each frame: after "delay" seconds it slides the position to "x" and/or "y" over "time" seconds, eased by "easetype".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInOutBack, easeInBack }

	Hashtable args;
	float elapsed;
	bool moving;
	Vector3 from;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	// A new tween on an object takes the place of the one it had
	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.args = args;
		tween.elapsed = 0;
		tween.moving = false;
	}

	float Get(string key, float missing) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : missing; }

	// Goes back a little before it goes forward
	static float EaseInBack(float t) { return t * t * (2.7f * t - 1.7f); }

	float Ease(float t)
	{
		if (args["easetype"] is EaseType && (EaseType)args["easetype"] == EaseType.easeInBack)
			return EaseInBack(t);
		// Any other or missing easetype eases in and out with back here, while iTween's default is
		// easeOutExpo.
		return t < 0.5f ? EaseInBack(2 * t) / 2 : 1 - EaseInBack(2 - 2 * t) / 2;
	}

	void Update()
	{
		if (args == null)
			return;
		float delay = Get("delay", 0);
		elapsed += Time.deltaTime;
		if (elapsed < delay)
			return;
		if (!moving)
		{
			from = transform.position;
			moving = true;
		}
		float t = Math.Min(1, (elapsed - delay) / Get("time", 1));
		float eased = Ease(t);
		Vector3 position = transform.position;
		if (args.ContainsKey("x"))
			position.x = from.x + (Get("x", 0) - from.x) * eased;
		if (args.ContainsKey("y"))
			position.y = from.y + (Get("y", 0) - from.y) * eased;
		transform.position = position;
		if (t >= 1)
			args = null;
	}
}
