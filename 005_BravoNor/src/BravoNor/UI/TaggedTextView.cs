using TMPro;
using UnityEngine;

namespace BravoNor.UI
{
	/// <summary>
	/// A text whose string carries rich-text tags.
	/// </summary>
	public class TaggedTextView : MonoBehaviour
	{
		public TMP_Text Text;

		public void SetText(string taggedText)
		{
			Text.text = taggedText;
		}
	}
}
