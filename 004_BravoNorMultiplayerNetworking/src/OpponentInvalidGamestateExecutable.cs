/*
 * Handles the server message that the opponent's game state is invalid by forwarding it to the
 * game state update handler; Data is not consulted.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class OpponentInvalidGamestateExecutable : JsonExecutable {
        public Dictionary<string,object> Data { get; set; }

        [Inject]
        public GameStateUpdateHandler StateUpdater { private get; set; }

        public void Execute()
        {
            StateUpdater.HandleOpponentGameStateInvalid ();
        }
    }
}
