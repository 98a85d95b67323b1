using System;
using strange.extensions.context.api;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace BravoNor
{
	/// <summary>
	/// Instantiates prefabs loaded through the ResourceLoader. The plain variants hand the new
	/// object's view to the context, so it is mediated even when it is not placed under the
	/// context view; the WithoutContextAdd variant leaves the object's views to register
	/// themselves as they wake.
	/// </summary>
	public class ResourceInstantiator
	{
		[Inject]
		public ResourceLoader ResourceLoader { private get; set; }

		[Inject(ContextKeys.CONTEXT)]
		public IContext Context { private get; set; }

		public T LoadResource<T>(string path) where T : UnityEngine.Object
		{
			return ResourceLoader.LoadResource<T>(path);
		}

		public GameObject InstantiatePrefabWithoutContextAdd(string path, GameObject parent = null)
		{
			return Instantiate(LoadPrefab(path), parent);
		}

		/// <summary>
		/// Null when the loader has no prefab at the path.
		/// </summary>
		public T InstantiatePrefab<T>(string path, GameObject parent = null) where T : View
		{
			var prefab = ResourceLoader.LoadResource<GameObject>(path);
			return prefab != null ? AddToContext<T>(Instantiate(prefab, parent)) : null;
		}

		public I InstantiatePrefab<I, T>(string path, GameObject parent = null) where I : class where T : View, I
		{
			return InstantiatePrefab<T>(path, parent);
		}

		/// <summary>
		/// The object is made and handed on once its prefab is loaded, unless the request was
		/// cancelled first.
		/// </summary>
		public ResourceLoadRequest InstantiatePrefabAsync<T>(string path, Action<T> onInstantiated, GameObject parent = null) where T : View
		{
			var request = new ResourceLoadRequest();
			ResourceLoader.LoadResourceAsync<GameObject>(path, prefab =>
			{
				if (prefab == null)
				{
					throw new ArgumentException("No prefab at " + path);
				}
				if (!request.IsCancelled)
				{
					onInstantiated(AddToContext<T>(Instantiate(prefab, parent)));
				}
			});
			return request;
		}

		public ResourceLoadRequest InstantiatePrefabAsync<I, T>(string path, Action<I> onInstantiated, GameObject parent = null) where I : class where T : View, I
		{
			return InstantiatePrefabAsync<T>(path, view => onInstantiated(view), parent);
		}

		private GameObject LoadPrefab(string path)
		{
			var prefab = ResourceLoader.LoadResource<GameObject>(path);
			if (prefab == null)
			{
				throw new ArgumentException("No prefab at " + path);
			}
			return prefab;
		}

		private static GameObject Instantiate(GameObject prefab, GameObject parent)
		{
			var instance = UnityEngine.Object.Instantiate(prefab, parent != null ? parent.transform : null, false);
			instance.name = prefab.name;
			return instance;
		}

		private T AddToContext<T>(GameObject instance) where T : View
		{
			var view = instance.GetComponent<T>();
			if (view != null && !view.registeredWithContext)
			{
				Context.AddView(view);
			}
			return view;
		}
	}
}
