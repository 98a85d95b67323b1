/*
 * Runs when the server answers a play post, so that PvpPlayPoster can finish the head request and
 * send the next queued one.
 */
using System.Collections.Generic;

namespace BravoNor.Multiplayer.Networking
{
    public class PvpPlayResponseExecutable : JsonExecutable
    {
        [Inject] public PvpPlayPoster Poster { private get; set; }
        public Dictionary<string, object> Data { get; set; }
        public void Execute()
        {
            Poster.HandlePostComplete();
        }
    }
}
