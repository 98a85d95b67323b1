using System;
using System.IO;
using strange.extensions.context.impl;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BravoNor.Tests
{
	/// <summary>
	/// Each test starts from an empty scene with its own saved-data folder, and a simulated clock
	/// (a frame is a tenth of a second).
	/// </summary>
	public abstract class Scene : IDisposable
	{
		protected readonly string DataFolder;

		protected Scene()
		{
			DataFolder = Path.Combine(Path.GetTempPath(), "bravonor-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", DataFolder);
			Reset();
		}

		/// <summary>Ends the run as a quit would and empties the scene; the saved data stays (a restart).</summary>
		protected static void Reset()
		{
			EngineLoop.Reset();
			EngineLoop.SimulatedDeltaTime = 0.1f;
			Context.firstContext = null;
			PlayerPrefs.Reload();
		}

		public void Dispose()
		{
			Reset();
			if (Directory.Exists(DataFolder))
			{
				Directory.Delete(DataFolder, true);
			}
		}
	}
}
