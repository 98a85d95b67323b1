/*
 * Data shapes for inbox message content read from JSON. A message carries a template ID, a format,
 * a hidden flag, text and image key/value field lists, and an array of actions. InboxSubFieldArray
 * wraps the field array and treats a null array as empty for Count and lookups. Constructors
 * create empty field lists, so Text, Images and Attributes start non-null.
 */
using System;
using UnityEngine;

//Json serialization classes
namespace IxlaRia
{
	[Serializable]
	public class InboxSubFieldArray
	{
		public InboxSubField[] Fields;

		public int Count
		{
			get { return Fields != null ? Fields.Length : 0; }
		}

		/// <summary>
		/// Scans in order and returns the Value of the first field whose Key equals field exactly.
		/// With a null array or no match, it logs a warning and returns fallback, which is the
		/// empty string by default.
		/// </summary>
		public string GetTextField (string field, string fallback = "")
		{
			if (Fields != null)
			{
				for (int i = 0; i < Fields.Length; ++i)
				{
					if (Fields [i].Key == field)
					{
						IxlaRiaLog.Log ("InboxSubField " + field + " = " + Fields [i].Value);
						return Fields [i].Value;
					}
				}
			}
			IxlaRiaLog.LogWarning ("InboxSubField " + field + " does not exist.");
			return fallback;
		}

		public override string ToString ()
		{
			if (Fields == null)
			{
				return "null";
			}
			else
			{
				// Each entry is written as "#index field" with a newline between entries, all
				// enclosed in a leading newline, "[Fields: " and a closing "]" plus newline.
				string result = "\n[Fields: ";
				for (int i = 0; i < Fields.Length; ++i)
				{
					result += string.Format ("#{0} {1}", i, Fields [i].ToString ());
					if (i < Fields.Length - 1)
					{
						result += "\n";
					}
				}
				result += "]\n";
				return result;
			}
		}
	}

	[Serializable]
	public class InboxAction
	{
		public string Type;
		public string Label;
		public string Description;

		public InboxSubFieldArray Attributes { private set; get; }

		public string Data;

		public InboxAction ()
		{
			Attributes = new InboxSubFieldArray ();
		}

		public InboxAction (string type, string label, string data) : this ()
		{
			Type = type;
			Label = label;
			Data = data;
		}

		public override string ToString ()
		{
			return string.Format ("[InboxAction: Type={0}, Label={1}, Attributes={2}]", Type, Label, Attributes);
		}
	}

	public class InboxMessageContent
	{
		public string TemplateId;
		public bool Is_Hidden;
		public string Format;
		public InboxSubFieldArray Text;
		public InboxAction[] Actions;
		public InboxSubFieldArray Images;

		public InboxMessageContent ()
		{
			Images = new InboxSubFieldArray ();
			Text = new InboxSubFieldArray ();
		}

		public override string ToString ()
		{
			return string.Format ("[InboxMessageContent: TemplateId={0}, Is_Hidden={1}, Format={2}, Text={3}, Actions={4}, Images={5}]", TemplateId, Is_Hidden, Format, Text, Actions, Images);
		}
	}
}
