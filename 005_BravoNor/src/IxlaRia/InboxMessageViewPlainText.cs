/*
 * Fills a message view from a record. Title and body come from the content's text fields, falling
 * back to empty strings, and are written to whichever Text or TextMeshPro component the prefab
 * uses. An image is set only when the content has images.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class InboxMessageViewPlainText : InboxMessageViewBase
	{
		#region Unity Component Variables

		public Text TitleText;
		public TextMeshProUGUI TitleTextTMPro;
		public Text MessageText;
		public TextMeshProUGUI MessageTextTMPro;

		public DynamicImage DynamicImage;
		public string DynamicImageID;

		#endregion

		public override void SetData(InboxRecord record)
		{
			ViewUtils.SetTextOrTextMeshProText(TitleText, TitleTextTMPro, record.Content.Text.GetTextField(InboxMessageFields.TextFieldTitle, string.Empty));
			ViewUtils.SetTextOrTextMeshProText(MessageText, MessageTextTMPro, record.Content.Text.GetTextField(InboxMessageFields.TextFieldBody, string.Empty));

			if (record.Content.Images.Count > 0)
			{
				// The URL is looked up under the DynamicImageID key set on the prefab; a missing
				// key gives an empty string.
				string imageUrl = record.Content.Images.GetTextField(DynamicImageID, string.Empty);
				IxlaRiaLog.Log("Setting DynamicImage component to " + imageUrl);
				ViewUtils.SetDynamicImage(DynamicImage, imageUrl);
			}
			base.SetData(record);
		}
	}
}
