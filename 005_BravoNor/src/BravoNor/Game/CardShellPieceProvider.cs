namespace BravoNor.Game
{
	/// <summary>
	/// A loaded piece of a card shell (its in-hand sprite ...) that it puts on the shell.
	/// </summary>
	public interface CardShellPieceProvider
	{
		void AddAssetToCardShell(CardView cardShell);
	}
}
