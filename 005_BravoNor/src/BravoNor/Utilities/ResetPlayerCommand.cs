/*
 * Resets the player by dispatching four signals in turn: player progress, funnel progress, local
 * data, then the current user. It does no clearing itself; the listeners of each signal do that
 * work.
 */
using BravoNor.Game;
using BravoNor.Identity;
using BravoNor.LocalDataStore;
using BravoNor.Application;
using BravoNor.Progression;

namespace BravoNor.Utilities
{
    public class ResetPlayerCommand : HeroesCommand
    {
        [Inject] public ResetFunnelProgressSignal ResetFunnelProgressSignal { private get; set; }	
        [Inject] public ClearPlayerProgressSignal ClearPlayerProgressSignal { private get; set; }
        [Inject] public ClearLocalDataSignal ClearLocalDataSignal { private get; set; }
        [Inject] public ResetCurrentUserSignal ResetCurrentUserSignal { private get; set; }

        public override void Execute()
        {
            ClearPlayerProgressSignal.Dispatch();
			ResetFunnelProgressSignal.Dispatch();
            ClearLocalDataSignal.Dispatch();
            ResetCurrentUserSignal.Dispatch();
        }
    }
}
