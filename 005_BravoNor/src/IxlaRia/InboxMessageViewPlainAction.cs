/*
 * Message view that adds an action button to the plain text view, driven only by the first action
 * in the record's content.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using strange.extensions.signal.impl;

namespace IxlaRia
{
	public class InboxMessageViewPlainAction : InboxMessageViewPlainText
	{
		#region Dependencies
		[Inject]
		public InboxMessageActionSignal InboxMessageActionSignal { get; set; }
		#endregion

		public Button ActionButton;
		public Text ActionLabel;
		public TextMeshProUGUI ActionLabelTMPro;
		public Text ActionDescription;
		public TextMeshProUGUI ActionDescriptionTMPro;

		public override void SetData(InboxRecord record)
		{
			// With no actions, the button is hidden and no click handler is added.
			if (record.Content.Actions.GetLength(0) > 0)
			{
				InboxAction action = record.Content.Actions[0];

				ViewUtils.SetTextOrTextMeshProText(ActionLabel, ActionLabelTMPro, action.Label);
				ViewUtils.SetTextOrTextMeshProText(ActionDescription, ActionDescriptionTMPro, action.Description);

				if (ActionButton != null)
				{
					// A listener is added on each SetData call; the controller calls SetData once
					// for each view it creates.
					ActionButton.onClick.AddListener(OnActionButtonPressed);
				}
			}
			else
			{
				ViewUtils.SetActiveSafe(ActionButton, false);
			}

			// The base call sets the text and stores Record, which OnActionButtonPressed reads
			// later.
			base.SetData(record);
		}

		public void OnActionButtonPressed()
		{
			// Sends the record and its first action; the binder maps this signal to
			// InboxMessageActionCommand.
			InboxMessageActionSignal.Dispatch(Record, Record.Content.Actions[0]);
		}
	}
}
