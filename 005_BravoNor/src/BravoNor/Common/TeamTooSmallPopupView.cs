/*
 * Popup view whose button handlers re-dispatch as signals; TeamTooSmallPopupViewMediator listens
 * to them and writes both text fields.
 */
using strange.extensions.signal.impl;
using UnityEngine.UI;
using TMPro;

namespace BravoNor.Common
{
	public class TeamTooSmallPopupView : strange.extensions.mediation.impl.View
	{
		public TextMeshProUGUI NumInDeckText;

		public TextMeshProUGUI MinimumRequiredText;

		public Signal OnEditTeamPressedSignal = new Signal();

		public Signal OnAutofillTeamPressedSignal = new Signal();

		public void OnEditTeamPressed()
		{
			OnEditTeamPressedSignal.Dispatch();
		}

		public void OnAutofillTeamPressed()
		{
			OnAutofillTeamPressedSignal.Dispatch();
		}
	}
}
