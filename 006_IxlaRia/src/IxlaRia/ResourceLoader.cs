/*
 * Routes each load and instantiation to one of three sources in a fixed order: the social resource
 * loader if one was set, else the matching member of the set delegates, else Unity's
 * Resources.Load or Object.Instantiate. Each operation chooses its source separately, so the
 * delegates may cover only some of them.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace IxlaRia
{
	/// <summary>
	/// Loads and instantiates the framework's prefabs: through the host game's loader or delegates
	/// when it has given them, else from the engine's Resources.
	/// </summary>
	public class ResourceLoader : IResourceLoader
	{
		private ResourceLoaderDelegates Delegates;
		private ISocialResourceLoader SocialResourceLoader;

		public void SetResourceLoaderDelegates(ResourceLoaderDelegates delegates)
		{
			Delegates = delegates;
		}

		public void SetSocialResourceLoader(ISocialResourceLoader socialResourceLoader)
		{
			SocialResourceLoader = socialResourceLoader;
		}

		public Object LoadResource(string resourcePath)
		{
			if (SocialResourceLoader != null)
			{
				return SocialResourceLoader.LoadResource(resourcePath);
			}
			return Delegates.loadResource != null ? Delegates.loadResource(resourcePath) : Resources.Load(resourcePath);
		}

		public void LoadResourceAsync(string resourcePath, Action<Object> onResourceLoaded)
		{
			if (SocialResourceLoader != null)
			{
				SocialResourceLoader.LoadResourceAsync(resourcePath, onResourceLoaded);
			}
			else if (Delegates.loadResourceAsync != null)
			{
				Delegates.loadResourceAsync(resourcePath, onResourceLoaded);
			}
			else
			{
				// With neither a loader nor an async delegate, the callback runs synchronously,
				// before LoadResourceAsync returns, so callers must not count on it running later.
				onResourceLoaded(Resources.Load(resourcePath));
			}
		}

		public GameObject InstantiatePrefab(GameObject templatePrefab)
		{
			if (SocialResourceLoader != null)
			{
				return SocialResourceLoader.InstantiatePrefab(templatePrefab);
			}
			return Delegates.instantiatePrefab != null ? Delegates.instantiatePrefab(templatePrefab) : Object.Instantiate(templatePrefab);
		}
	}
}
