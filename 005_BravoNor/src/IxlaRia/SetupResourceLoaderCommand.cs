/*
 * Passes the injected ISocialResourceLoader, such as the one
 * IxlaRiaInterface.ViewSetResourceLoader dispatches, to the internal IResourceLoader, so the host
 * game's loading is used.
 */
using strange.extensions.command.impl;

namespace IxlaRia
{

    public class SetupResourceLoaderCommand : Command
    {
        public SetupResourceLoaderCommand() : base()
        {
        }

        [Inject]
        public ISocialResourceLoader IncomingLoader { get; set; }

        [Inject]
        public IResourceLoader ResourceLoader { get; set; }

        public override void Execute()
        {
            ResourceLoader.SetSocialResourceLoader(IncomingLoader);
        }
    }
}
