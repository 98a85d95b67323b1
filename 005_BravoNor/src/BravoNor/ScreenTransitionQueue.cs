using System.Collections;
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor
{
	/// <summary>
	/// Runs screen transitions one at a time, in the order they were queued: a transition queued
	/// while another runs starts when that one has finished.
	/// </summary>
	public class ScreenTransitionQueue
	{
		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		private readonly Queue<ScreenTransition> Transitions = new Queue<ScreenTransition>();

		private bool Running;

		public bool IsIdle
		{
			get { return !Running && Transitions.Count == 0; }
		}

		public void Enqueue(ScreenTransition transition)
		{
			Transitions.Enqueue(transition);
			if (!Running)
			{
				Running = true;
				RoutineRunner.StartCoroutine(RunTransitions());
			}
		}

		private IEnumerator RunTransitions()
		{
			while (Transitions.Count > 0)
			{
				yield return Transitions.Dequeue().Run();
			}
			Running = false;
		}
	}
}
