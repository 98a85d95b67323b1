using IxlaRia;
using strange.extensions.signal.impl;
using UnityEngine.UI;

namespace BravoNor.Social
{
	/// <summary>
	/// Asks whether to leave the app (the back button on a social screen that minimizes).
	/// </summary>
	public class ConfirmMinimizeAppView : ScreenView
	{
		public Button YesButton;

		public Signal OnYesPressedSignal = new Signal();

		protected override void Awake()
		{
			ViewUtils.BindSignalToButton(YesButton, OnYesPressedSignal);
			base.Awake();
		}
	}
}
