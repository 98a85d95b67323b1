/*
 * Opens the ad overview screen as an overlay. It fills the injected loadable screen with a name
 * and one prefab path, sets the top HUD to hidden, and then hands the screen to ScreenLoader's
 * async overlay call.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.Game;
using BravoNor.UI;

namespace BravoNor.Supersonic
{
  public class ShowAdOverviewScreenCommand : HeroesCommand
  {
    private const string SCREEN_NAME = "AdOverview";
    private const string SCREEN_PREFAB_PATH = "Prefabs/UI/Ads/AdOverviewScreen";
    [Inject] public ScreenLoader ScreenLoader { private get; set; }
    [Inject] public PrefabListLoadableScreen Screen { private get; set; }

    public override void Execute ()
    {
      Screen.Name = SCREEN_NAME;
      // Adds to PrefabPaths rather than replacing it, so the list is expected to arrive empty from
      // injection.
      Screen.PrefabPaths.Add(SCREEN_PREFAB_PATH);
      Screen.ScreenConfig.HudConfig = TopHudConfig.HiddenConfig;
      ScreenLoader.OverlayScreenAsync(Screen);
    }
  }
}
