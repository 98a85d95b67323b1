using System;
using IxlaRia;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BravoNor.Social
{
	/// <summary>
	/// The social views' prefabs through the game's resource loader (the app's resources or the
	/// downloaded bundles).
	/// </summary>
	public class HeroesSocialResourceLoader : ISocialResourceLoader
	{
		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		public Object LoadResource(string resourcePath)
		{
			return ResourceLoader.LoadResource<Object>(resourcePath);
		}

		public void LoadResourceAsync(string resourcePath, Action<Object> onResourceLoaded)
		{
			ResourceLoader.LoadResourceAsync(resourcePath, onResourceLoaded);
		}

		public GameObject InstantiatePrefab(GameObject templatePrefab)
		{
			return Object.Instantiate(templatePrefab);
		}
	}
}
