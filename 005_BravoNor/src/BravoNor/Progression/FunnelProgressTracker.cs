using System.IO;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Progression
{
	/// <summary>
	/// Keeps the player's place in the first-time funnel: the last step completed, saved to a file
	/// under the persistent data folder whenever it changes, so each step counts once across runs;
	/// each step completed is sent to the telemetry.
	/// </summary>
	public class FunnelProgressTracker
	{
		[Inject]
		public SendCopernicusFunnelEventSignal SendCopernicusFunnelEventSignal { private get; set; }

		private const int FUNNEL_VERSION = 2;
		private const string FILE_NAME = "FunnelProgress.bin";

		private readonly FunnelProgressSerializer Serializer = new FunnelProgressSerializer();
		private FunnelPersistence Progress;

		private static string FilePath
		{
			get { return Path.Combine(UnityEngine.Application.persistentDataPath, FILE_NAME); }
		}

		/// <summary>
		/// Loads the saved progress; the game's start is the funnel's first step.
		/// </summary>
		public void Initialize()
		{
			Progress = File.Exists(FilePath) ? Serializer.Deserialize(File.ReadAllBytes(FilePath)) : new FunnelPersistence();
			Debug.Log(string.Format("Funnel progress loaded: version {0}, last completed step {1}", Progress.FunnelVersion, (CopernicusFunnelEventsVersionTwo)Progress.LastCompletedFunnelEvent));
			CompleteEvent(CopernicusFunnelEventsVersionTwo.GameStarts);
		}

		/// <summary>
		/// Forgets the saved progress: every step counts again.
		/// </summary>
		public void Reset()
		{
			Progress = new FunnelPersistence();
			File.Delete(FilePath);
			Debug.Log("Funnel progress reset");
		}

		/// <summary>
		/// A step at or before the last one completed in this funnel version is already done and
		/// changes nothing.
		/// </summary>
		public void CompleteEvent(CopernicusFunnelEventsVersionTwo funnelEvent)
		{
			CompleteEvent(funnelEvent, 0);
		}

		/// <summary>
		/// A step that took the player some attempts (the name entry's failed submissions).
		/// </summary>
		public void CompleteEvent(CopernicusFunnelEventsVersionTwo funnelEvent, int attempts)
		{
			if (Progress.FunnelVersion == FUNNEL_VERSION && (int)funnelEvent <= Progress.LastCompletedFunnelEvent)
			{
				return;
			}

			Progress.FunnelVersion = FUNNEL_VERSION;
			Progress.LastCompletedFunnelEvent = (int)funnelEvent;
			File.WriteAllBytes(FilePath, Serializer.Serialize(Progress));
			Debug.Log(string.Format("Funnel step completed and saved: {0} ({1} failed attempts)", funnelEvent, attempts));
			SendCopernicusFunnelEventSignal.Dispatch(new CopernicusFunnelEvent { FunnelVersion = FUNNEL_VERSION, Step = funnelEvent, Attempts = attempts });
		}
	}
}
