/*
 * LoadableScreen that loads nothing. It carries a name and a ready signal, reports itself
 * interactive without TouchScript, and leaves every other hook empty.
 */
using System;
using strange.extensions.signal.impl;
using System.Collections;
using UnityEngine;

namespace BravoNor
{
	public class StubLoadableScreen : LoadableScreen
	{
		private readonly string Name;

		private readonly Signal ScreenReadySignal = new Signal ();

		public StubLoadableScreen(string name)
		{
			Name = name;
		}

		public IEnumerator LoadScreenAsync(ResourceInstantiator resourceInstantiator, GameObject rootObject, Action callback = null)
		{
			// Yields once before invoking the optional callback, so completion is never reported
			// in the same step as the call.
			yield return null;
			if(callback != null)
				callback ();
		}

		public void LoadScreenBlocking (ResourceInstantiator resourceInstantiator, GameObject rootObject)
		{
		}

		public void OnScreenInteractive ()
		{
		}

		public void OnScreenLoaded ()
		{
			// Loading alone never fires the ready signal; it goes out only when OnScreenLoaded is
			// called.
			ScreenReadySignal.Dispatch ();
		}

		public void OnScreenTransitionComplete ()
		{
		}

		public bool IsShouldBeInteractive ()
		{
			return true;
		}

		public bool WantsTouchScript ()
		{
			return false;
		}

		public string GetName ()
		{
			return Name;
		}

		public Signal GetScreenReadySignal ()
		{
			return ScreenReadySignal;
		}

		public void OnDestroy()
		{
		}
	}
}
