namespace BravoNor.Game
{
	/// <summary>
	/// The side the block meter fills from.
	/// </summary>
	public enum BlockMeterFillDirection
	{
		LeftToRight,
		RightToLeft
	}
}
