using BravoNor.Application;
using BravoNor.Core.Services;
using BravoNor.CustomDeckList;
using BravoNor.Game;

namespace BravoNor.DeckEditor.Selector
{
	using CustomDeckList = BravoNor.Engine.Data.CustomDeckList;

	/// <summary>
	/// Makes the deck chosen, and its hero, the selection to play with, when the hero is of the
	/// selection's faction (hero select shows only that faction's heroes).
	/// </summary>
	public class SelectDeckCommand : HeroesCommand
	{
		[Inject]
		public string DeckId { private get; set; }

		[Inject]
		public HeroDataService HeroDataService { private get; set; }

		[Inject]
		public CustomDeckListProvider CustomDeckListProvider { private get; set; }

		[Inject]
		public GameConfig GameConfig { private get; set; }

		public override void Execute()
		{
			foreach (string heroId in HeroDataService.GetAllHeroIds())
			{
				CustomDeckList deck = CustomDeckListProvider.GetDeckListsForHero(heroId).Find(d => d.DeckFileName == DeckId);
				if (deck != null && HeroDataService.GetHero(heroId).Faction == GameConfig.PlayerSelectionData.Faction)
				{
					GameConfig.PlayerSelectionData.HeroId = heroId;
					GameConfig.PlayerSelectionData.DeckId = DeckId;
					GameConfig.PlayerSelectionData.DeckName = deck.DeckName;
				}
			}
		}
	}
}
