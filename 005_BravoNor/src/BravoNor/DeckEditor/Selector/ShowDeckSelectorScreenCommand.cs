using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.DeckEditor.Selector
{
	/// <summary>
	/// Overlays the deck selector with the decks of the faction asked for.
	/// </summary>
	public class ShowDeckSelectorScreenCommand : HeroesCommand
	{
		[Inject]
		public FactionType Faction { private get; set; }

		[Inject]
		public ScreenLoader ScreenLoader { private get; set; }

		[Inject]
		public PrefabListLoadableScreenWithContext Screen { private get; set; }

		public override void Execute()
		{
			Screen.Name = "DeckSelector";
			Screen.PrefabPaths.Add("Prefabs/UI/DeckSelectorScreen");
			Screen.Context = Faction;
			ScreenLoader.OverlayScreenAsync(Screen);
		}
	}
}
