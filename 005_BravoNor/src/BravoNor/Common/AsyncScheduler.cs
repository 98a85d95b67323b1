using System.Collections;
using BravoNor.Engine.Utilities;

namespace BravoNor.Common
{
	/// <summary>
	/// Runs work over frames as coroutines on the app's routine runner.
	/// </summary>
	public class AsyncScheduler
	{
		[Inject]
		public IRoutineRunner RoutineRunner { private get; set; }

		public void ScheduleCoroutine(IEnumerator coroutine)
		{
			RoutineRunner.StartCoroutine(coroutine);
		}
	}
}
