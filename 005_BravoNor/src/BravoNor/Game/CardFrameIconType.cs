namespace BravoNor.Game
{
	/// <summary>
	/// The kind of icon a card frame shows behind its attack or health.
	/// </summary>
	public enum CardFrameIconType
	{
		Default
	}
}
