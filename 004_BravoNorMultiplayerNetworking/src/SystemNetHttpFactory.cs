using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Makes System.Net.Http clients whose answers reach the main thread through the action
    /// router. This build has no engine web request, so both kinds are the same client.
    /// </summary>
    public class SystemNetHttpFactory : HttpFactory
    {
        [Inject]
        public IActionRouter ActionRouter { private get; set; }

        public IHttp Create()
        {
            return CreateWithoutUsingUnity();
        }

        public IHttp CreateWithoutUsingUnity()
        {
            return new SystemNetHttp(ActionRouter);
        }
    }
}
