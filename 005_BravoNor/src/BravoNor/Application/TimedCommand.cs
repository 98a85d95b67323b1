using UnityEngine;

namespace BravoNor.Application
{
	/// <summary>
	/// A command whose work is OnExecute; the time from Execute until the command is done (at
	/// once, or at Release when retained) is logged under the COMMANDS channel.
	/// </summary>
	public abstract class TimedCommand : HeroesCommand
	{
		private float StartTime;
		private bool Logged;

		public override void Execute()
		{
			StartTime = Time.realtimeSinceStartup;
			OnExecute();
			if (!retain)
			{
				LogElapsed();
			}
		}

		public override void Release()
		{
			LogElapsed();
			base.Release();
		}

		protected abstract void OnExecute();

		private void LogElapsed()
		{
			if (Logged)
			{
				return;
			}
			Logged = true;
			CommandLogger.LogDebug("COMMANDS", string.Format("{0} took {1:0.000} s", GetType().Name, Time.realtimeSinceStartup - StartTime));
		}
	}
}
