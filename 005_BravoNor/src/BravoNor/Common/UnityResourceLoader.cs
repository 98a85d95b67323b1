/*
 * Synchronous loads go straight to Resources.Load. Async loads run a scheduled coroutine that
 * waits for the request, then passes its asset to the callback.
 */
using System;
using System.Collections;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Loads resources shipped with the app (the engine's Resources folder).
	/// </summary>
	public class UnityResourceLoader : ResourceLoader
	{
		[Inject]
		public AsyncScheduler AsyncScheduler { private get; set; }

		public T LoadResource<T>(string path) where T : UnityEngine.Object
		{
			return Resources.Load<T>(path);
		}

		public void LoadResourceAsync<T>(string path, Action<T> onResourceLoaded) where T : UnityEngine.Object
		{
			AsyncScheduler.ScheduleCoroutine(LoadAsync(path, onResourceLoaded));
		}

		private IEnumerator LoadAsync<T>(string path, Action<T> onResourceLoaded) where T : UnityEngine.Object
		{
			ResourceRequest request = Resources.LoadAsync<T>(path);
			yield return request;
			// The asset is cast with as, so a missing resource, or one of another type, reaches
			// the callback as null.
			onResourceLoaded(request.asset as T);
		}

		public AsyncOperation UnloadUnusedAssets()
		{
			return Resources.UnloadUnusedAssets();
		}
	}
}
