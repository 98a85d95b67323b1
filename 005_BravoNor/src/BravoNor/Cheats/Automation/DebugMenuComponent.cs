using BravoNor.Utilities;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TowerDefense.Utilities;
using UnityEngine;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The debug menu: the toggle key (the back quote) opens it, asking for its entries through
	/// OpenRequested, and closes it. Open, it is the "DebugMenu" object under this one, drawn by
	/// the UI renderer.
	/// </summary>
	public class DebugMenuComponent : View
	{
		public KeyCode ToggleKey = KeyCode.BackQuote;

		public readonly Signal OpenRequested = new Signal();

		private GameObject MenuObject;

		public bool IsOpen
		{
			get { return MenuObject != null; }
		}

		private void Update()
		{
			if (Input.GetKeyDown(ToggleKey))
			{
				if (IsOpen)
				{
					Close();
				}
				else
				{
					OpenRequested.Dispatch();
				}
			}
		}

		public void Show(DebugEntryNode rootNode)
		{
			Close();
			MenuObject = new GameObject("DebugMenu");
			MenuObject.transform.SetParent(transform, false);
			MenuObject.AddComponent<Canvas>();
			MenuObject.AddComponent<UguiDebugMenuRenderer>().Open(rootNode);
		}

		public void Close()
		{
			if (MenuObject != null)
			{
				MenuObject.GetComponent<UguiDebugMenuRenderer>().Close();
				Destroy(MenuObject);
				MenuObject = null;
			}
		}
	}
}
