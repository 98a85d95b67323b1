namespace BravoNor.Common
{
	/// <summary>
	/// Bound for the content-delivery signals' listeners; nothing in the game reads it yet.
	/// </summary>
	public class SignalMemorial
	{
	}
}
