using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.DeckEditor
{
	/// <summary>
	/// The field the deck's name is typed in.
	/// </summary>
	public class DeckNameInputView : MonoBehaviour
	{
		public InputField Input;

		public void SetInputText(string text)
		{
			Input.text = text;
		}
	}
}
