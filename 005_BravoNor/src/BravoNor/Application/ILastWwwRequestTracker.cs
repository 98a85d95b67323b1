namespace BravoNor.Application
{
	/// <summary>
	/// Remembers the address of the last web request made.
	/// </summary>
	public interface ILastWwwRequestTracker
	{
		string LastWwwRequestUrl { get; }
	}
}
