/*
 * Sets the message key from the parameters and wires both buttons to pop one screen. Yes also runs
 * OnYesButtonTapped when one is given.
 */
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The yes/no box screen: either button closes it; Yes then runs its action.
	/// </summary>
	public class GenericYesNoMessageBoxLoadableScreen : PrefabListLoadableScreen
	{
		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		public GenericYesNoMessageBoxParameters Parameters;

		protected override void PrefabInstantiated(string prefabPath, GameObject instantiatedObject)
		{
			GenericYesNoMessageBoxView view = instantiatedObject.GetComponent<GenericYesNoMessageBoxView>();
			view.MessageText.SetKey(Parameters.MessageText);
			view.NoButton.TapSignal.AddListener(() => ScreenLoader.PopScreens(1));
			view.YesButton.TapSignal.AddListener(() =>
			{
				// The pop is requested before the action runs, and the action is optional.
				ScreenLoader.PopScreens(1);
				if (Parameters.OnYesButtonTapped != null)
				{
					Parameters.OnYesButtonTapped();
				}
			});
		}
	}
}
