/*
 * Routes one visibility request to the signal of the social view layer it names, so each layer's
 * view hears only its own changes. Layer and Params are injected with the command, and the params
 * go on to the chosen signal exactly as they came.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    /// <summary>
    /// Passes a visibility change of one social view layer to that layer's own signal.
    /// </summary>
    public class SocialViewsSetVisibilityCommand : Command
    {
        [Inject]
        public SocialViewLayer Layer { get; set; }

        [Inject]
        public SocialViewVisibilityParams Params { get; set; }

        [Inject]
        public NameEntrySetVisibilitySignal NameEntrySetVisibilitySignal { get; set; }

        [Inject]
        public FriendScreenSetVisibilitySignal FriendScreenSetVisibilitySignal { get; set; }

        [Inject]
        public IdentitySettingsSetVisibilitySignal IdentitySettingsSetVisibilitySignal { get; set; }

        [Inject]
        public IdentityPersonaConflictResolverSetVisibilitySignal IdentityPersonaConflictResolverSetVisibilitySignal { get; set; }

        public override void Execute()
        {
            // A layer with no case here dispatches nothing, and the command ends without any
            // effect.
            switch (Layer)
            {
                case SocialViewLayer.NameEntry:
                    NameEntrySetVisibilitySignal.Dispatch(Params);
                    break;
                case SocialViewLayer.FriendScreen:
                    FriendScreenSetVisibilitySignal.Dispatch(Params);
                    break;
                case SocialViewLayer.IdentitySettings:
                    IdentitySettingsSetVisibilitySignal.Dispatch(Params);
                    break;
                case SocialViewLayer.IdentityConflictResolver:
                    IdentityPersonaConflictResolverSetVisibilitySignal.Dispatch(Params);
                    break;
            }
        }
    }
}
