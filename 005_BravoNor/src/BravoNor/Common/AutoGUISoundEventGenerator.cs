using BravoNor.Game;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Common
{
	/// <summary>
	/// Gives buttons their tap sound: each tap plays the event "Play_GUI_Tap_" + the screen's
	/// name + "_" + the button's name.
	/// </summary>
	public class AutoGUISoundEventGenerator
	{
		[Inject]
		public GenericSoundSignal GenericSoundSignal { private get; set; }

		public void AddHandlersForButtons(Button[] buttons, string screenName)
		{
			foreach (Button button in buttons)
			{
				string eventName = "Play_GUI_Tap_" + screenName + "_" + button.name;
				button.onClick.AddListener(() => GenericSoundSignal.Dispatch(new GenericSoundData(eventName)));
			}
		}

		public void AddHandlersForGameObjectsInHierarchy(GameObject root, string screenName)
		{
			AddHandlersForButtons(root.GetComponentsInChildren<Button>(true), screenName);
		}
	}
}
