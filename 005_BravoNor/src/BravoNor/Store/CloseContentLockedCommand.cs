/*
 * Command that pops the single top screen through the screen loader, returning to the screen
 * beneath it.
 */
using BravoNor.Application;
using BravoNor.Store;
using BravoNor.Common;

namespace BravoNor.Store
{
    public class CloseContentLockedCommand : HeroesCommand
    {
        [Inject]
        public ScreenLoader ScreenLoader { private get; set; }

        public override void Execute()
        {
            ScreenLoader.PopScreensAndShowPrevious(1);
        }
    }
}
