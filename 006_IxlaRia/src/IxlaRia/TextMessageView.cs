/*
 * Single chat message view that writes its name and text to either a legacy Text or a TextMeshPro
 * field. It also stores a timestamp that the chat view sorts by.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace IxlaRia
{
	public class TextMessageView : global::strange.extensions.mediation.impl.View
	{
		[SerializeField]
		public Text NameText;
		[SerializeField]
		public TextMeshProUGUI TextMeshNameText;
		[SerializeField]
		public Text MessageText;
		[SerializeField]
		public TextMeshProUGUI TextMeshMessageText;
		[SerializeField]
		public GameObject BackgroundContainer;
		[SerializeField]
		public long TimeStamp;

		public void SetName(string name)
		{
			// The legacy Text field takes precedence; the TextMeshPro field is used only when the
			// legacy one is unassigned, and nothing happens if both are unassigned.
			if (this.NameText != null)
			{
				this.NameText.text = name;
			}
			else if (this.TextMeshNameText != null)
			{
				this.TextMeshNameText.text = name;
			}
		}

		public void SetMessage(string message)
		{
			if (this.MessageText != null)
			{
				this.MessageText.text = message;
			}
			else if (this.TextMeshMessageText != null)
			{
				this.TextMeshMessageText.text = message;
			}
		}

		public void SetTimeStamp(long timeStamp)
		{
			this.TimeStamp = timeStamp;
		}
	}
}
