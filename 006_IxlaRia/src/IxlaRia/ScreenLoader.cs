using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace IxlaRia
{
	/// <summary>
	/// Opens the framework's views from their prefabs under the screen root, and keeps the screen
	/// views until they close; the shown ones (the friends menu may be hidden) count as open.
	/// </summary>
	public class ScreenLoader : IScreenLoader
	{
		[Inject]
		public IResourceLoader ResourceLoader { get; set; }

		[Inject]
		public ILocalizer Localizer { get; set; }

		[Inject]
		public IIxlaRiaConfig IxlaRiaConfig { get; set; }

		private GameObject Root;
		private readonly List<ScreenView> OpenScreenViews = new List<ScreenView>();

		public void SetRoot(GameObject rootGO)
		{
			Root = rootGO;
		}

		public GameObject RootGameObject()
		{
			return Root;
		}

		public List<GameObject> GetScreenGameObjects()
		{
			OpenScreenViews.RemoveAll(view => view == null);
			return OpenScreenViews.FindAll(view => view.gameObject.activeSelf).ConvertAll(view => view.gameObject);
		}

		/// <summary>
		/// The view on a new copy of the prefab, under the parent (the screen root when none is
		/// given); null when the prefab is missing or has no such view.
		/// </summary>
		public T LoadView<T>(string fullPath, GameObject parent = null) where T : View
		{
			GameObject prefab = ResourceLoader.LoadResource(fullPath) as GameObject;
			if (prefab == null)
			{
				IxlaRiaLog.LogError("ScreenLoader: no prefab at " + fullPath);
				return null;
			}
			GameObject instance = ResourceLoader.InstantiatePrefab(prefab);
			instance.transform.SetParent((parent ?? Root).transform, false);
			Localizer.UpdateLocalizedStrings(instance);
			T view = instance.GetComponent<T>();
			if (view == null)
			{
				IxlaRiaLog.LogError("ScreenLoader: " + fullPath + " has no " + typeof(T).Name);
			}
			return view;
		}

		public T LoadScreenView<T>(string fullPath) where T : ScreenView
		{
			T view = LoadView<T>(fullPath);
			if (view != null)
			{
				OpenScreenViews.Add(view);
				view.OnViewClosedSignal.AddListener(() => OpenScreenViews.Remove(view));
			}
			return view;
		}

		public T LoadView<T>(PrefabPathConfigKey prefabPath, GameObject parent = null) where T : View
		{
			return LoadView<T>(IxlaRiaConfig.Get(prefabPath), parent);
		}

		public T LoadScreenView<T>(PrefabPathConfigKey prefabPath) where T : ScreenView
		{
			return LoadScreenView<T>(IxlaRiaConfig.Get(prefabPath));
		}

		public void CloseAllScreenViews()
		{
			foreach (ScreenView view in OpenScreenViews.ToArray())
			{
				if (view != null && view.CanForceClose())
				{
					view.CloseImmediately();
				}
			}
		}

		public bool AreScreenViewsOpen()
		{
			return GetScreenGameObjects().Count > 0;
		}
	}
}
