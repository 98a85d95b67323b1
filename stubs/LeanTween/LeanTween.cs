// Stand-in for the LeanTween tweening library: value tweens (a float or a colour), local moves and
// turns about the y axis and delayed calls, advanced every frame by the frame's time, with linear, ease-in-out-quad,
// ease-out-cubic or animation-curve easing, ping-pong loops, an on-complete action and cancelling.
// A tween whose object is gone stops.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tweens are kept in one static list; the first one created also makes a hidden runner object,
/// whose Update advances every tween by the frame's time. Each LTDescr turns its elapsed share of
/// its time into an eased ratio for its update action. A finished tween is removed before its
/// on-complete action runs, unless a ping-pong loop reverses it. A cancelled tween, or one whose
/// owner is destroyed, is dropped on the next advance.
/// </summary>
public enum LeanTweenType
{
	notUsed,
	linear,
	easeInOutQuad,
	easeOutCubic,
	animationCurve,
	once,
	pingPong
}

public class LTDescr
{
	public LeanTweenType tweenType = LeanTweenType.linear;
	public LeanTweenType loopType = LeanTweenType.once;
	public int loopCount;
	public Action onComplete;
	public AnimationCurve animationCurve;

	internal GameObject owner;
	internal float time;
	internal float passed;
	internal bool reversed;
	internal Action<float> update;
	internal bool cancelled;

	public LTDescr setOnComplete(Action action)
	{
		onComplete = action;
		return this;
	}

	public void cancel()
	{
		cancelled = true;
	}

	internal float Ratio()
	{
		var t = time <= 0 ? 1f : Mathf.Clamp01(passed / time);
		if (reversed)
		{
			t = 1f - t;
		}
		if (tweenType == LeanTweenType.easeInOutQuad)
		{
			return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
		}
		if (tweenType == LeanTweenType.easeOutCubic)
		{
			return 1f - (1f - t) * (1f - t) * (1f - t);
		}
		if (tweenType == LeanTweenType.animationCurve && animationCurve != null)
		{
			return animationCurve.Evaluate(t);
		}
		return t;
	}
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTweenRunner runner;

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(gameObject, time, r => callOnUpdate(from + (to - from) * r));
	}

	public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time)
	{
		return Add(gameObject, time, r => callOnUpdate(new Color(from.r + (to.r - from.r) * r, from.g + (to.g - from.g) * r, from.b + (to.b - from.b) * r, from.a + (to.a - from.a) * r)));
	}

	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
	{
		var from = gameObject.transform.localPosition;
		return Add(gameObject, time, r => gameObject.transform.localPosition = from + (to - from) * r);
	}

	public static LTDescr rotateY(GameObject gameObject, float to, float time)
	{
		var from = gameObject.transform.localEulerAngles;
		return Add(gameObject, time, r => gameObject.transform.localEulerAngles = new Vector3(from.x, from.y + (to - from.y) * r, from.z));
	}

	/// <summary>Calls the action once the time has passed.</summary>
	public static LTDescr delayedCall(float delayTime, Action callback)
	{
		var tween = Add(null, delayTime, r => { });
		tween.owner = runner.gameObject;
		tween.onComplete = callback;
		return tween;
	}

	static LTDescr Add(GameObject gameObject, float time, Action<float> update)
	{
		if (runner == null)
		{
			runner = new GameObject("~LeanTween").AddComponent<LeanTweenRunner>();
		}
		var tween = new LTDescr { owner = gameObject, time = time, update = update };
		tweens.Add(tween);
		return tween;
	}

	internal static void Advance(float deltaTime)
	{
		foreach (var tween in tweens.ToArray())
		{
			if (tween.cancelled || tween.owner == null)
			{
				tweens.Remove(tween);
				continue;
			}
			tween.passed += deltaTime;
			tween.update(tween.Ratio());
			if (tween.passed < tween.time)
			{
				continue;
			}
			if (tween.loopType == LeanTweenType.pingPong && tween.loopCount != 1)
			{
				tween.loopCount = Math.Max(0, tween.loopCount - 1);
				tween.reversed = !tween.reversed;
				tween.passed = 0;
				continue;
			}
			tweens.Remove(tween);
			tween.onComplete?.Invoke();
		}
	}
}

/// <summary>Advances the tweens once a frame.</summary>
public class LeanTweenRunner : MonoBehaviour
{
	void Update()
	{
		LeanTween.Advance(Time.deltaTime);
	}
}
