using System;

namespace BravoNor.Engine.Utilities {
    /// <summary>
    /// Hands work from any thread to the main (game) thread.
    /// </summary>
    public interface IActionRouter {
        void RouteActionToMainThread(Action action);
    }
}
