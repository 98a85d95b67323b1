using System;
using System.IO;
using BravoNor.Engine.Utilities;
using BravoNor.Game;
using UnityEngine;

namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Keeps the UI behaviour in progress (where it was entered from, which behaviour, the time
	/// spent so far), saved to a file under the persistent data folder between runs. A transition
	/// into a tracked screen starts a behaviour (entered from the one in progress, if any); the
	/// transition out of it ends it and reports it with the time engaged.
	/// </summary>
	public class UIBehaviorProgressTracker
	{
		private const string FILE_NAME = "UIBehaviorProgress.bin";

		[Inject]
		public UIBehaviorTransitionStartSignal UIBehaviorTransitionStartSignal { private get; set; }

		[Inject]
		public UIBehaviorTransitionEndSignal UIBehaviorTransitionEndSignal { private get; set; }

		[Inject]
		public ReportUIBehaviorTelemetrySignal ReportUIBehaviorTelemetrySignal { private get; set; }

		private readonly UIBehaviorProgressSerializer Serializer = new UIBehaviorProgressSerializer();
		private UIBehaviorProgressPersistence Progress;
		private float StartedAt;

		private static string FilePath
		{
			get { return Path.Combine(UnityEngine.Application.persistentDataPath, FILE_NAME); }
		}

		/// <summary>
		/// Loads the progress saved by an earlier run (its time goes on from now); with none,
		/// nothing is in progress.
		/// </summary>
		public void Initialize()
		{
			Progress = File.Exists(FilePath) ? Serializer.Deserialize(File.ReadAllBytes(FilePath)) : new UIBehaviorProgressPersistence();
			StartedAt = Time.realtimeSinceStartup;
			Debug.Log(string.Format("UI behaviour progress loaded: entry source {0}, type {1}, {2} s so far", Progress.UIBehaviorEntrySource, Progress.UIBehaviorType, Progress.TimeSpentSoFarOnCurrentEvent));
			UIBehaviorTransitionStartSignal.AddListener(HandleTransitionStart);
			UIBehaviorTransitionEndSignal.AddListener(HandleTransitionEnd);
		}

		private void HandleTransitionStart(UIBehaviorTransitionTrackerScreen screen, string subtype)
		{
			var entrySource = (UIBehaviorType)Progress.UIBehaviorType == UIBehaviorType.None ? UIBehaviorEntrySource.None : (UIBehaviorEntrySource)Enum.Parse(typeof(UIBehaviorEntrySource), ((UIBehaviorType)Progress.UIBehaviorType).ToString());
			Progress = new UIBehaviorProgressPersistence
			{
				UIBehaviorEntrySource = (int)entrySource,
				UIBehaviorType = (int)ToType(screen)
			};
			StartedAt = Time.realtimeSinceStartup;
			Save();
		}

		/// <summary>
		/// Only the behaviour in progress can end.
		/// </summary>
		private void HandleTransitionEnd(UIBehaviorTransitionTrackerScreen screen, string subtype)
		{
			if (Progress.UIBehaviorType != (int)ToType(screen))
			{
				return;
			}
			var behaviorEvent = new CopernicusUIBehaviorEvent
			{
				EntrySource = (UIBehaviorEntrySource)Progress.UIBehaviorEntrySource,
				Type = (UIBehaviorType)Progress.UIBehaviorType,
				TimeEngaged = Progress.TimeSpentSoFarOnCurrentEvent + (int)(Time.realtimeSinceStartup - StartedAt),
				Subtype = subtype
			};
			Progress = new UIBehaviorProgressPersistence();
			Save();
			ReportUIBehaviorTelemetrySignal.Dispatch(behaviorEvent);
		}

		private static UIBehaviorType ToType(UIBehaviorTransitionTrackerScreen screen)
		{
			return (UIBehaviorType)Enum.Parse(typeof(UIBehaviorType), screen.ToString());
		}

		private void Save()
		{
			File.WriteAllBytes(FilePath, Serializer.Serialize(Progress));
		}
	}
}
