/*
 * Defines a resource loader whose sync loading, async loading and prefab instantiation come from
 * three delegates, bundled in ResourceLoaderDelegates and passed in through
 * SetResourceLoaderDelegates.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace IxlaRia
{
	/// <summary>
	/// Object is UnityEngine.Object through the using alias, not System.Object.
	/// </summary>
	public delegate Object ResourceLoaderDelegate(string resourcePath);
	public delegate GameObject ResourceInstantiatorDelegate(GameObject templateGameObject);
	public delegate void ResourceLoaderAsyncDelegate(string resourcePath, Action<Object> onResourceLoaded);

	public struct ResourceLoaderDelegates
	{
		public ResourceLoaderDelegate loadResource;
		public ResourceLoaderAsyncDelegate loadResourceAsync;
		public ResourceInstantiatorDelegate instantiatePrefab;
	}

	public interface IResourceLoader
	{
		void SetResourceLoaderDelegates(ResourceLoaderDelegates delegates);
		Object LoadResource(string resourcePath);
		void LoadResourceAsync(string resourcePath, Action<Object> onResourceLoaded);
		GameObject InstantiatePrefab(GameObject templatePrefab);
		void SetSocialResourceLoader(ISocialResourceLoader socialResourceLoader);
	}
}
