namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Cards crafted or recycled: how many, of how many kinds, and the sparks they moved.
	/// </summary>
	public class CraftingEvent
	{
		public string TransactionType;
		public int CardCount;
		public int DistinctCards;
		public int Sparks;
	}
}
