using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.PackOpening
{
    /// <summary>
    /// Overlays the pack-opening screen ("PackOpeningScreen", the name the finish command pops)
    /// with the packs and rewards of the config; the top HUD is hidden while it shows.
    /// </summary>
    public class ShowPackOpeningScreenCommand : HeroesCommand
    {
        private const string SCREEN_NAME = "PackOpeningScreen";
        private const string SCREEN_PREFAB_PATH = "Prefabs/UI/PackOpening/PackOpeningFatStacksScreen";

        [Inject] public PackOpeningScreenConfig Config { private get; set; }
        [Inject] public ScreenLoader ScreenLoader { private get; set; }
        [Inject] public PrefabListLoadableScreenWithContext Screen { private get; set; }

        public override void Execute()
        {
            Screen.Name = SCREEN_NAME;
            Screen.PrefabPaths.Add(SCREEN_PREFAB_PATH);
            Screen.Context = new PackOpeningFatStacksContext { Presentation = Config };
            Screen.ScreenConfig.HudConfig = TopHudConfig.HiddenConfig;
            ScreenLoader.OverlayScreenAsync(Screen);
        }
    }
}
