// Plain stand-in for the GoKit tween calls that the scripts make. It does the tweening for real:
// frame by frame, by Time.deltaTime, it moves each named field of the target from its value at
// Go.to to its end value with the ease; the last step puts the exact end values and then calls the
// handlers. The steps run in the Update of one scene object, "GoKit".
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public enum GoEaseType
{
	Linear,
	ElasticOut,
}

public class GoTweenConfig
{
	internal readonly Dictionary<string, object> ends = new Dictionary<string, object>();
	internal GoEaseType easeType;
	internal Action<GoTween> onCompleteHandler;

	public GoTweenConfig floatProp(string propertyName, float endValue)
	{
		ends[propertyName] = endValue;
		return this;
	}

	public GoTweenConfig localPosition(Vector3 endValue)
	{
		ends["localPosition"] = endValue;
		return this;
	}

	public GoTweenConfig setEaseType(GoEaseType easeType)
	{
		this.easeType = easeType;
		return this;
	}

	public GoTweenConfig onComplete(Action<GoTween> onComplete)
	{
		onCompleteHandler = onComplete;
		return this;
	}
}

public class GoTween
{
	private readonly object target;
	private readonly float duration;
	private readonly GoTweenConfig config;
	private readonly Dictionary<FieldInfo, object> starts = new Dictionary<FieldInfo, object>();
	private float elapsed;
	private Action<GoTween> completeHandler;

	internal GoTween(object target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		this.config = config;
		foreach (string name in config.ends.Keys)
		{
			FieldInfo field = target.GetType().GetField(name);
			starts[field] = field.GetValue(target);
		}
	}

	public GoTween setOnCompleteHandler(Action<GoTween> onComplete)
	{
		completeHandler = onComplete;
		return this;
	}

	/// <summary>
	/// Moves the target on by deltaTime; true once it has reached the end and called the handlers.
	/// </summary>
	internal bool Step(float deltaTime)
	{
		elapsed += deltaTime;
		float t = duration > 0 ? Math.Min(elapsed / duration, 1f) : 1f;
		float eased = Ease(t);
		foreach (KeyValuePair<FieldInfo, object> start in starts)
		{
			object end = config.ends[start.Key.Name];
			start.Key.SetValue(target, t >= 1f ? end : Between(start.Value, end, eased));
		}
		if (t < 1f)
		{
			return false;
		}
		if (config.onCompleteHandler != null)
		{
			config.onCompleteHandler(this);
		}
		if (completeHandler != null)
		{
			completeHandler(this);
		}
		return true;
	}

	private float Ease(float t)
	{
		if (config.easeType == GoEaseType.Linear || t <= 0f || t >= 1f)
		{
			return t;
		}
		return (float)(Math.Pow(2, -10 * t) * Math.Sin((10 * t - 0.75) * (2 * Math.PI / 3)) + 1);
	}

	private static object Between(object from, object to, float eased)
	{
		if (from is Vector3)
		{
			Vector3 a = (Vector3)from;
			Vector3 b = (Vector3)to;
			return new Vector3(a.x + (b.x - a.x) * eased, a.y + (b.y - a.y) * eased, a.z + (b.z - a.z) * eased);
		}
		return (float)from + ((float)to - (float)from) * eased;
	}
}

public static class Go
{
	private static readonly List<GoTween> tweens = new List<GoTween>();
	private static GoRunner runner;

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		if (runner == null)
		{
			runner = new GameObject("GoKit").AddComponent<GoRunner>();
		}
		GoTween tween = new GoTween(target, duration, config);
		tweens.Add(tween);
		return tween;
	}

	internal static void Step()
	{
		foreach (GoTween tween in tweens.ToArray())
		{
			if (tween.Step(Time.deltaTime))
			{
				tweens.Remove(tween);
			}
		}
	}
}

internal class GoRunner : MonoBehaviour
{
	void Update()
	{
		Go.Step();
	}
}
