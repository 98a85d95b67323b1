using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Utilities;
using strange.extensions.injector.api;

namespace BravoNor.Cheats.Automation
{
	/// <summary>
	/// The PvP scope's debug entries: during a game, picking the local player's next card among
	/// the cards of the player's faction, the most recently picked first; a pick is logged and
	/// moves to the front. With no game in progress there are none.
	/// </summary>
	public class PvpDebugScopeCommand : HeroesCommand
	{
		[Inject]
		public IInjectionBinder InjectionBinder { private get; set; }

		[Inject]
		public AddDebugEntriesSignal AddDebugEntriesSignal { private get; set; }

		public override void Execute()
		{
			var scope = new DebugEntryNode { Name = "PvP" };
			if (InjectionBinder.GetBinding<GameModel>() != null)
			{
				// The sorter keeps the picks from one opening to the next; it is injected again so
				// it reads the entities of the game in progress, not those of an earlier game.
				var sorter = InjectionBinder.GetInstance<PickNextCardDebugEntrySetSorter>();
				InjectionBinder.injector.Inject(sorter);
				int playerId = InjectionBinder.GetInstance<GameModel>().LocalPlayerId;
				var pickNextCard = new PickNextCardDebugEntryNode(sorter.GetMostRecentCardNameAndGuidPairs(playerId)) { Name = "Pick next card" };
				pickNextCard.NewCardSignal.AddListener(cardId =>
				{
					sorter.AddMostRecentlyUsedNextCardPick(cardId, playerId);
					CommandLogger.LogDebug("GAME", "Next card picked for player " + playerId + ": " + cardId);
				});
				scope.AddChild(pickNextCard);
			}
			AddDebugEntriesSignal.Dispatch(scope);
		}
	}
}
