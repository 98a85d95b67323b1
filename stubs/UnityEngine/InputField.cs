// Stand-in for the engine's UI text input field: keeps its text, tells its listeners when the text
// changes (onValueChanged) and holds the edit-ended event (onEndEdit) and the typed-character filter
// (onValidateInput). No drawing and no keyboard: the host's "type" line and the tests type (each
// character through the filter, as the engine does for a key press).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		public delegate char OnValidateInput(string text, int charIndex, char addedChar);

		public class SubmitEvent : UnityEvent<string> { }
		public class OnChangeEvent : UnityEvent<string> { }

		[SerializeField] protected string m_Text = "";
		public OnValidateInput onValidateInput;
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public SubmitEvent onEndEdit = new SubmitEvent();

		public string text
		{
			get { return m_Text; }
			set
			{
				var v = value ?? "";
				if (v != m_Text)
				{
					m_Text = v;
					onValueChanged.Invoke(m_Text);
				}
			}
		}

		/// <summary>Types the characters at the end of the text; the filter drops those it answers '\0' for.</summary>
		public void Type(string characters)
		{
			foreach (var c in characters)
			{
				var added = onValidateInput != null ? onValidateInput(text, text.Length, c) : c;
				if (added != '\0')
				{
					text += added;
				}
			}
		}
	}
}
