using BravoNor.Application;
using BravoNor.CustomDeckList;
using BravoNor.Inventory;

namespace BravoNor.Progression
{
	/// <summary>
	/// Clears what the player has gained: the inventory (back to the starter one), the decks, the
	/// new-card marks and the campaign wins.
	/// </summary>
	public class ClearPlayerProgressCommand : HeroesCommand
	{
		[Inject]
		public PlayerInventoryHolder PlayerInventoryHolder { private get; set; }

		[Inject]
		public CustomDeckListProvider CustomDeckListProvider { private get; set; }

		[Inject]
		public NewCardDataProvider NewCardDataProvider { private get; set; }

		[Inject]
		public PvEProgressTracker PvEProgressTracker { private get; set; }

		public override void Execute()
		{
			PlayerInventoryHolder.Clear();
			CustomDeckListProvider.ClearAllDecksAndPersist();
			NewCardDataProvider.ClearAll();
			PvEProgressTracker.Clear();
			CommandLogger.LogDebug("PROGRESSION", "Player progress cleared");
		}
	}
}
