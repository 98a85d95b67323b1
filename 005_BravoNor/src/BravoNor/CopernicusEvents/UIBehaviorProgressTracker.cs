using System.IO;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Keeps the UI behaviour in progress (where it was entered from, which behaviour, the time
	/// spent so far), saved to a file under the persistent data folder between runs.
	/// </summary>
	public class UIBehaviorProgressTracker
	{
		private const string FILE_NAME = "UIBehaviorProgress.bin";

		private readonly UIBehaviorProgressSerializer Serializer = new UIBehaviorProgressSerializer();
		private UIBehaviorProgressPersistence Progress;

		private static string FilePath
		{
			get { return Path.Combine(UnityEngine.Application.persistentDataPath, FILE_NAME); }
		}

		/// <summary>
		/// Loads the progress saved by an earlier run; with none, nothing is in progress.
		/// </summary>
		public void Initialize()
		{
			Progress = File.Exists(FilePath) ? Serializer.Deserialize(File.ReadAllBytes(FilePath)) : new UIBehaviorProgressPersistence();
			Debug.Log(string.Format("UI behaviour progress loaded: entry source {0}, type {1}, {2} s so far", Progress.UIBehaviorEntrySource, Progress.UIBehaviorType, Progress.TimeSpentSoFarOnCurrentEvent));
		}
	}
}
