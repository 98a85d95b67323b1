namespace Carrot
{
	/// <summary>
	/// The status strings a Command reports; derived classes add their own failure reasons.
	/// </summary>
	public class CommandStatus
	{
		public const string Pending = "Pending";
		public const string Success = "Success";
		public const string Fail = "Fail";
	}
}
