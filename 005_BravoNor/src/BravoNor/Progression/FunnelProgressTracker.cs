using System.IO;
using BravoNor.CopernicusEvents;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.Progression
{
	/// <summary>
	/// Keeps the player's place in the first-time funnel: the last step completed, saved to a file
	/// under the persistent data folder whenever it changes, so each step counts once across runs.
	/// </summary>
	public class FunnelProgressTracker
	{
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
		/// A step at or before the last one completed in this funnel version is already done and
		/// changes nothing.
		/// </summary>
		public void CompleteEvent(CopernicusFunnelEventsVersionTwo funnelEvent)
		{
			CompleteEvent(FUNNEL_VERSION, (int)funnelEvent, funnelEvent.ToString());
		}

		/// <summary>
		/// A step of the funnel's third version, kept the same way under that version.
		/// </summary>
		public void CompleteEvent(CopernicusFunnelEventsVersionThree funnelEvent)
		{
			CompleteEvent(3, (int)funnelEvent, funnelEvent.ToString());
		}

		private void CompleteEvent(int funnelVersion, int funnelEvent, string name)
		{
			if (Progress.FunnelVersion == funnelVersion && funnelEvent <= Progress.LastCompletedFunnelEvent)
			{
				return;
			}

			Progress.FunnelVersion = funnelVersion;
			Progress.LastCompletedFunnelEvent = funnelEvent;
			File.WriteAllBytes(FilePath, Serializer.Serialize(Progress));
			Debug.Log(string.Format("Funnel step completed and saved: {0}", name));
		}
	}
}
