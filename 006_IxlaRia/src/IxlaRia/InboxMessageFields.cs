namespace IxlaRia
{
	/// <summary>
	/// Keys of an inbox message's text fields.
	/// </summary>
	public static class InboxMessageFields
	{
		public const string TextFieldTitle = "title";
		public const string TextFieldBody = "body";
	}
}
