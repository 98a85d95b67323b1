/*
 * Opens the collection screen. The injected loadable screen gets a name, a prefab path, a visible
 * top HUD, a presence key and a card config that selects CollectionScreenController and starts on
 * Plant. ScreenLoader then replaces the current screen with it.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.DeckEditor;
using BravoNor.Engine;
using BravoNor.Social;
using BravoNor.UI;
using strange.extensions.signal.impl;

namespace BravoNor.CollectionScreen
{
    public class ShowCollectionScreenSignal : Signal
    {
    }

    public class ShowCollectionScreenCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public DeckEditorLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.Name = "CollectionScreen";
            // Appends to the path list rather than replacing it.
            Screen.PrefabPaths.Add("Prefabs/UI/CollectionScreen");
            Screen.ScreenConfig.HudConfig = TopHudConfig.VisibleConfig;
            Screen.ScreenConfig.Presence = HeroesPresenceKey.Collection;
            Screen.CardScreenConfig = new CollectionScreenConfig
                                      {
                                          DeckEditorControllerType = typeof(CollectionScreenController),
                                          Faction = FactionType.Plant
                                      };
            ScreenLoader.ReplaceScreenAndMaintainAsync(Screen);
        }
    }
}
