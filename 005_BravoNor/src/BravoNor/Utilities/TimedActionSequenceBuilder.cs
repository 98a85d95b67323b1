using System;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Adds actions to a sequencer one after another: Wait moves the time on, Do places an action
	/// at the current time and moves the time on by its duration.
	/// </summary>
	public class TimedActionSequenceBuilder
	{
		private readonly TimedActionSequencer Sequencer;
		private float Time;

		public TimedActionSequenceBuilder(TimedActionSequencer sequencer)
		{
			Sequencer = sequencer;
		}

		public void Wait(float seconds)
		{
			Time += seconds;
		}

		public void Do(Action action, float duration)
		{
			Sequencer.AddAction(Time, action);
			Time += duration;
		}
	}
}
