namespace BravoNor.Game
{
	/// <summary>
	/// Which parts a new card view is made with: its frame and its in-hand picture.
	/// </summary>
	public class CardViewConfiguration
	{
		public bool Frame;
		public bool InHandSprite;
	}
}
