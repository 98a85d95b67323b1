/*
 * Command that fills the injected screen with the content-locked prefab path and name, then
 * overlays it asynchronously. The screen below stays on the stack and is not destroyed.
 */
using BravoNor.Application;
using BravoNor.Store;
using BravoNor.Common;

namespace BravoNor.Store
{
    public class ShowContentLockedCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        [Inject]
        public PrefabListLoadableScreen Screen { private get; set; }

        public override void Execute()
        {
            Screen.PrefabPaths.Add("Prefabs/UI/ContentLocked");
            Screen.Name = "ContentLocked";
            ScreenLoader.OverlayScreenAsync(Screen);
        }
    }
}
