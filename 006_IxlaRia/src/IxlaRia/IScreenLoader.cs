/*
 * Contract for loading views and screen views under a settable root GameObject, by path string or
 * PrefabPathConfigKey, and for closing or checking open screen views.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace IxlaRia
{
	public interface IScreenLoader
	{
		void SetRoot (GameObject rootGO);
		GameObject RootGameObject ();

		List<GameObject> GetScreenGameObjects();
		T LoadView<T>(string fullPath, GameObject parent=null)  where T : View;
		T LoadScreenView<T>(string fullPath)  where T : ScreenView;
		T LoadView<T>(PrefabPathConfigKey prefabPath, GameObject parent=null)  where T : View;
		T LoadScreenView<T>(PrefabPathConfigKey prefabPath)  where T : ScreenView;
		void CloseAllScreenViews();
		bool AreScreenViewsOpen();
	}
}
