// Stand-in for the iTween animation package: the tweens the scripts call, run on simulated time as a
// component on the tweened object, with onupdate/oncomplete sent by method name.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string type;
	Hashtable args;
	float time;
	float delay;
	float running;
	bool reverse;
	bool ready;
	Func<float, float> ease;
	Vector3 startPosition;
	Vector3 startScale;
	static readonly System.Random shake = new System.Random(7);

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable(args.Length / 2);
		// An odd trailing argument is dropped silently here, whereas iTween's Hash logs an error
		// and returns null when the count is odd.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", Clean(args)); }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", Clean(args)); }

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", Clean(args)); }

	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", Clean(args)); }

	/// <summary>Disposes the tweens of that type on the object without calling oncomplete.</summary>
	public static void Stop(GameObject target, string type)
	{
		foreach (var tween in target.GetComponents<iTween>())
		{
			if (tween.type.StartsWith(type, StringComparison.OrdinalIgnoreCase)) Destroy(tween);
		}
	}

	/// <summary>Keys in lower case, numbers as float, on a copy.</summary>
	static Hashtable Clean(Hashtable args)
	{
		var clean = new Hashtable(args.Count);
		foreach (DictionaryEntry e in args)
		{
			object v = e.Value;
			if (v is int i) v = (float)i;
			else if (v is double d) v = (float)d;
			clean[((string)e.Key).ToLowerInvariant()] = v;
		}
		return clean;
	}

	static void Launch(GameObject target, string type, Hashtable args)
	{
		if (type != "value")
		{
			foreach (var running in target.GetComponents<iTween>())
			{
				if (running.type == type) Destroy(running);
			}
		}
		var tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.args = args;
		tween.time = args.Contains("time") ? (float)args["time"] : 1f;
		tween.delay = args.Contains("delay") ? (float)args["delay"] : 0f;
		tween.ease = Ease(args.Contains("easetype") ? (string)args["easetype"] : "easeOutExpo");
	}

	static Func<float, float> Ease(string name)
	{
		switch (name.ToLowerInvariant())
		{
			case "linear": return t => t;
			case "easeoutquart": return t => 1f - (float)Math.Pow(1f - t, 4);
			default: return t => t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t); // easeOutExpo, iTween's default
		}
	}

	void Update()
	{
		if (delay > 0f)
		{
			delay -= Time.deltaTime;
			return;
		}
		if (!ready)
		{
			ready = true;
			startPosition = transform.position;
			startScale = transform.localScale;
		}
		running += Time.deltaTime;
		float percentage = time <= 0f ? 1f : Math.Min(1f, running / time);
		Apply(ease(reverse ? 1f - percentage : percentage), percentage);
		if (percentage < 1f) return;

		Send("oncomplete");
		if ((args["looptype"] as string ?? "none").ToLowerInvariant() == "pingpong")
		{
			reverse = !reverse;
			running = 0f;
			return;
		}
		if (type == "shake") transform.position = startPosition;
		Destroy(this);
	}

	void Apply(float eased, float percentage)
	{
		switch (type)
		{
			case "value":
				object value;
				// Only float and Vector2 values are interpolated here; iTween's ValueTo also
				// handles Vector3, Color and Rect.
				if (args["from"] is Vector2 from2) value = Vector2.Lerp(from2, (Vector2)args["to"], eased);
				else value = (float)args["from"] + ((float)args["to"] - (float)args["from"]) * eased;
				Send("onupdate", value);
				return;
			case "move":
				transform.position = Toward(startPosition, transform.position, eased);
				break;
			case "scale":
				transform.localScale = Toward(startScale, transform.localScale, eased);
				break;
			case "shake":
				// Only the y amount is read, so the shake runs on y alone; iTween's ShakePosition
				// also takes x, z or an amount vector.
				float amount = args.Contains("y") ? (float)args["y"] : 0f;
				float offset = (float)(shake.NextDouble() * 2 - 1) * amount * (1f - percentage);
				transform.position = new Vector3(startPosition.x, startPosition.y + offset, startPosition.z);
				break;
		}
		Send("onupdate", null);
	}

	/// <summary>The x and y the tween names, that far from start toward them; the rest as it is.</summary>
	Vector3 Toward(Vector3 start, Vector3 now, float eased)
	{
		// Only x and y are tweened; iTween's MoveTo and ScaleTo also take z.
		if (args.Contains("x")) now.x = start.x + ((float)args["x"] - start.x) * eased;
		if (args.Contains("y")) now.y = start.y + ((float)args["y"] - start.y) * eased;
		return now;
	}

	void Send(string callback, object value = null)
	{
		var method = args[callback] as string;
		if (method == null) return;
		var target = args[callback + "target"] as GameObject ?? gameObject;
		if (callback == "oncomplete") value = args["oncompleteparams"];
		if (target) target.SendMessage(method, value);
	}
}
