using System;
using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Runs actions at their times after StartSequence, on the object it was added to: each action
	/// in the frame its time is reached, in time order (equal times in the order added).
	/// </summary>
	public class TimedActionSequencer : MonoBehaviour
	{
		private readonly List<KeyValuePair<float, Action>> Actions = new List<KeyValuePair<float, Action>>();
		private float Elapsed;
		private bool Running;

		public static TimedActionSequencer CreateNew(GameObject owner)
		{
			return owner.AddComponent<TimedActionSequencer>();
		}

		public void AddAction(float time, Action action)
		{
			int index = Actions.FindLastIndex(a => a.Key <= time) + 1;
			Actions.Insert(index, new KeyValuePair<float, Action>(time, action));
		}

		public void StartSequence()
		{
			Elapsed = 0f;
			Running = true;
			RunDueActions();
		}

		/// <summary>
		/// Drops the actions not yet run and stops the sequence.
		/// </summary>
		public void Clear()
		{
			Actions.Clear();
			Running = false;
		}

		private void Update()
		{
			if (Running)
			{
				Elapsed += Time.deltaTime;
				RunDueActions();
			}
		}

		private void RunDueActions()
		{
			while (Running && Actions.Count > 0 && Actions[0].Key <= Elapsed)
			{
				Action action = Actions[0].Value;
				Actions.RemoveAt(0);
				action();
			}
		}
	}
}
