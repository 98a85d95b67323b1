using TMPro;

namespace BravoNor.UI
{
	/// <summary>
	/// The silver counter; its button leads to the store.
	/// </summary>
	public class SilverCounterView : HudButtonView
	{
		public TextMeshProUGUI CountText;

		public void SetSilverCount(int silverCount)
		{
			CountText.text = silverCount.ToString();
		}

		public void SetStoreButtonInteractive(bool interactive)
		{
			SetInteractionDisabled(!interactive);
		}
	}
}
