using System;
using UnityEngine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// The game's way to start tweens on LeanTween, owned by a game object: values, local moves and
	/// turns about the y axis; and delayed calls.
	/// </summary>
	public class TweenFactory
	{
		private static readonly TweenFactory Instance = new TweenFactory();

		public static TweenFactory GetInstance()
		{
			return Instance;
		}

		public LTDescr Value(GameObject gameObject, Action<float> onUpdate, float from, float to, float time)
		{
			return LeanTween.value(gameObject, onUpdate, from, to, time);
		}

		public LTDescr Value(GameObject gameObject, Action<Color> onUpdate, Color from, Color to, float time)
		{
			return LeanTween.value(gameObject, onUpdate, from, to, time);
		}

		public LTDescr MoveLocal(GameObject gameObject, Vector3 to, float time)
		{
			return LeanTween.moveLocal(gameObject, to, time);
		}

		public LTDescr RotateY(GameObject gameObject, float to, float time)
		{
			return LeanTween.rotateY(gameObject, to, time);
		}

		public LTDescr DelayedCall(float delay, Action action)
		{
			return LeanTween.delayedCall(delay, action);
		}
	}
}
