using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.UI
{
	/// <summary>
	/// One option of an expanding picker: its icon and button, the lock shown while it cannot be
	/// picked and the marker shown while it is new.
	/// </summary>
	public class ExpandingPickerOptionView : MonoBehaviour
	{
		public Image Icon;
		public Button Button;
		public GameObject LockedIcon;
		public GameObject NewMarker;

		public void SetEnabled(bool isEnabled)
		{
			LockedIcon.SetActive(!isEnabled);
		}

		public void SetNew(bool isNew)
		{
			NewMarker.SetActive(isNew);
		}
	}
}
