using System;
using Object = UnityEngine.Object;

namespace BravoNor
{
	/// <summary>
	/// Loads an asset a presentation needs before it plays: from its path, or from the backup path
	/// when the path has none. The subclass takes the asset in HandleResourceLoaded and calls
	/// Complete when it is ready.
	/// </summary>
	public abstract class LoadAssetTask<T> where T : Object
	{
		private readonly string Path;
		private readonly string BackupPath;
		private Action OnComplete;

		public bool IsComplete { get; private set; }

		protected LoadAssetTask(string path, string backupPath)
		{
			Path = path;
			BackupPath = backupPath;
		}

		public void Start(ResourceLoader resourceLoader, Action onComplete)
		{
			OnComplete = onComplete;
			resourceLoader.LoadResourceAsync<T>(Path, asset =>
			{
				if (asset == null && BackupPath != null)
				{
					resourceLoader.LoadResourceAsync<T>(BackupPath, HandleResourceLoaded);
					return;
				}
				HandleResourceLoaded(asset);
			});
		}

		protected abstract void HandleResourceLoaded(T resourceObject);

		protected void Complete()
		{
			IsComplete = true;
			if (OnComplete != null)
			{
				OnComplete();
			}
		}
	}
}
