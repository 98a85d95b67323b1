using UnityEngine;

namespace BravoNor.AnimationTasks
{
	/// <summary>
	/// Loads a prefab, makes one copy of it and keeps the copy's T as the Asset.
	/// </summary>
	public class InstantiateAndCacheAssetTask<T> : LoadAssetTask<GameObject> where T : Component
	{
		protected T Asset { get; private set; }

		public InstantiateAndCacheAssetTask(string path, string backupPath) : base(path, backupPath)
		{
		}

		protected override void HandleResourceLoaded(GameObject prefab)
		{
			GameObject instance = Object.Instantiate(prefab);
			instance.name = prefab.name;
			Asset = instance.GetComponent<T>();
			Complete();
		}
	}
}
