namespace BravoNor.Draper
{
	/// <summary>
	/// Keeps the player's streak of games won or lost in a row.
	/// </summary>
	public interface ConsecutiveWinLossUpdaterInterface
	{
		void RecordWin();
		void RecordLoss();
	}
}
