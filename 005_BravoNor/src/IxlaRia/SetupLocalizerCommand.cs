/*
 * Passes the injected ISocialLocalizer, such as the one IxlaRiaInterface.ViewSetLocalizer
 * dispatches, to the internal ILocalizer.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{
    public class SetupLocalizerCommand : Command
    {
        public SetupLocalizerCommand() : base()
        {
        }

        [Inject]
        public ISocialLocalizer LocalizerInterface { get; set; }

        [Inject]
        public ILocalizer Localizer { get; set; }

        public override void Execute()
        {
            Localizer.SetSocialLocalizerInterface(LocalizerInterface);
        }
    }
}
