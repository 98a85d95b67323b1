using BravoNor.UI;
using TMPro;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// The message box: its message, its button and the background behind it.
	/// </summary>
	public class GenericMessageBoxView : MonoBehaviour
	{
		public TextMeshProUGUI MessageText;

		public TextMeshProUGUI ButtonText;

		public HeroesButton Button;

		public GameObject Background;

		/// <summary>
		/// The button's action runs on each tap until the box is closed by the code it calls.
		/// </summary>
		public void Configure(GenericMessageBoxParameters parameters)
		{
			MessageText.text = parameters.MessageText;
			ButtonText.text = parameters.ButtonText;
			Background.SetActive(parameters.ShowBackground);
			Button.TapSignal.AddListener(() =>
			{
				if (parameters.OnButtonTapped != null)
				{
					parameters.OnButtonTapped();
				}
			});
		}
	}
}
