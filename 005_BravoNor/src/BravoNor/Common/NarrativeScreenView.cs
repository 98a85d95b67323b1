using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.EventSystems;

namespace BravoNor.Common
{
	/// <summary>
	/// A narrative told in panels, one shown at a time: each tap, while AllowClick is set, shows
	/// the next panel, and the tap on the last one dispatches DoneSignal.
	/// </summary>
	public class NarrativeScreenView : View, IPointerClickHandler
	{
		public GameObject[] Panels;

		public bool AllowClick = true;

		public Signal DoneSignal = new Signal();

		private int CurrentPanel;

		protected override void Start()
		{
			base.Start();
			ShowPanel(0);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (!AllowClick)
			{
				return;
			}
			if (CurrentPanel + 1 < Panels.Length)
			{
				ShowPanel(CurrentPanel + 1);
			}
			else
			{
				AllowClick = false;
				DoneSignal.Dispatch();
			}
		}

		private void ShowPanel(int index)
		{
			CurrentPanel = index;
			for (int i = 0; i < Panels.Length; i++)
			{
				Panels[i].SetActive(i == index);
			}
		}
	}
}
