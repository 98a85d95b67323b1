using System;
using System.Collections;
using System.Collections.Generic;
using strange.extensions.signal.impl;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// A screen made of the prefabs in PrefabPaths, instantiated in order under the screen's root.
	/// OnVisibleSignal, when set, fires once the transition to the screen is complete.
	/// </summary>
	public class PrefabListLoadableScreen : LoadableScreen
	{
		public readonly List<string> PrefabPaths = new List<string>();

		public string Name;

		public Signal OnVisibleSignal;

		public ScreenConfig ScreenConfig = new ScreenConfig();

		public bool EnableTouchScript;

		private readonly Signal ScreenReadySignal = new Signal();

		/// <summary>
		/// Loads one prefab a frame.
		/// </summary>
		public IEnumerator LoadScreenAsync(ResourceInstantiator resourceInstantiator, GameObject rootObject, Action callback = null)
		{
			foreach (var prefabPath in PrefabPaths.ToArray())
			{
				yield return null;
				InstantiatePrefab(resourceInstantiator, rootObject, prefabPath);
			}
			if (callback != null)
			{
				callback();
			}
		}

		public void LoadScreenBlocking(ResourceInstantiator resourceInstantiator, GameObject rootObject)
		{
			foreach (var prefabPath in PrefabPaths.ToArray())
			{
				InstantiatePrefab(resourceInstantiator, rootObject, prefabPath);
			}
		}

		protected virtual void InstantiatePrefab(ResourceInstantiator resourceInstantiator, GameObject rootObject, string prefabPath)
		{
			var instantiatedObject = resourceInstantiator.InstantiatePrefabWithoutContextAdd(prefabPath, rootObject);
			PrefabInstantiated(prefabPath, instantiatedObject);
		}

		/// <summary>
		/// Called after each prefab is instantiated, so subclasses can configure it.
		/// </summary>
		protected virtual void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
		}

		public void OnScreenInteractive()
		{
		}

		public void OnScreenLoaded()
		{
			ScreenReadySignal.Dispatch();
		}

		public virtual void OnScreenTransitionComplete()
		{
			if (OnVisibleSignal != null)
			{
				OnVisibleSignal.Dispatch();
			}
		}

		public bool IsShouldBeInteractive()
		{
			return true;
		}

		public bool WantsTouchScript()
		{
			return EnableTouchScript;
		}

		public string GetName()
		{
			return Name;
		}

		public Signal GetScreenReadySignal()
		{
			return ScreenReadySignal;
		}

		public void OnDestroy()
		{
		}
	}
}
