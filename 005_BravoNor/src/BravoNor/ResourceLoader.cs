using System;
using UnityEngine;

namespace BravoNor
{
	/// <summary>
	/// Loads the game's resources by path, from the app or from the downloaded bundles.
	/// </summary>
	public interface ResourceLoader
	{
		T LoadResource<T>(string path) where T : UnityEngine.Object;

		void LoadResourceAsync<T>(string path, Action<T> onResourceLoaded) where T : UnityEngine.Object;

		AsyncOperation UnloadUnusedAssets();
	}
}
