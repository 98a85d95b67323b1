/*
 * Opens the fake ad screen as an overlay. It names the injected loadable screen, adds one prefab
 * path, sets the top HUD to hidden, and passes the screen to ScreenLoader's async overlay call.
 */
using BravoNor.Application;
using BravoNor.Common;
using BravoNor.UI;

namespace BravoNor.Supersonic
{
  public class ShowFakeAdScreenCommand : HeroesCommand
  {
    private const string SCREEN_NAME = "FakeAd";
    private const string SCREEN_PREFAB_PATH = "Prefabs/UI/Ads/FakeAdScreen";
    [Inject] public ScreenLoader ScreenLoader { private get; set; }
    [Inject] public PrefabListLoadableScreen Screen { private get; set; }

    public override void Execute()
    {
      Screen.Name = SCREEN_NAME;
      Screen.PrefabPaths.Add(SCREEN_PREFAB_PATH);
      Screen.ScreenConfig.HudConfig = TopHudConfig.HiddenConfig ;
      ScreenLoader.OverlayScreenAsync(Screen);
    }
  }
}
