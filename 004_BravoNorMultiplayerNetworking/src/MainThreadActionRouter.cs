using System;
using BravoNor.Engine.Utilities;
using UnityEngine;

namespace BravoNor.Multiplayer.Networking
{
    /// <summary>
    /// Runs routed actions at the start of the engine's next frame, on its main thread.
    /// </summary>
    public class MainThreadActionRouter : IActionRouter
    {
        public void RouteActionToMainThread(Action action)
        {
            EngineLoop.Post(action);
        }
    }
}
