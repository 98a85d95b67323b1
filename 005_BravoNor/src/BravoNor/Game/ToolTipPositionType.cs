namespace BravoNor.Game
{
	/// <summary>
	/// What a tooltip is shown beside, which sets its offset from that object.
	/// </summary>
	public enum ToolTipPositionType
	{
		Card,
		OpponentGravestone,
		OpponentFighter
	}
}
