namespace BravoNor.Game
{
	/// <summary>
	/// Finds the card (by its data id) an entity of the game in progress stands for.
	/// </summary>
	public interface CardGuidFinder
	{
		int GetAssetId(int cardEntityId);
	}
}
