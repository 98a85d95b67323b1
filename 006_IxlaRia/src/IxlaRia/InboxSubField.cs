using System;

namespace IxlaRia
{
	/// <summary>
	/// One key/value pair of an inbox message's JSON.
	/// </summary>
	[Serializable]
	public class InboxSubField
	{
		public string Key;
		public string Value;

		public InboxSubField()
		{
		}

		public InboxSubField(string key, string value)
		{
			Key = key;
			Value = value;
		}

		public override string ToString()
		{
			return Key + "=" + Value;
		}
	}
}
