namespace BravoNor.Game
{
	/// <summary>
	/// The views of the board that stand for no entity.
	/// </summary>
	public enum NonEntityViewId
	{
		AllyHand,
		OpponentHand,
		AllySuperblockHand,
		OpponentSuperblockHand,
		LocalMulliganScreen
	}
}
