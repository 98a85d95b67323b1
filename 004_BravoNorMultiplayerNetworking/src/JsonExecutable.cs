/*
 * An executable that reads its input from a JSON-style dictionary.
 */
using System.Collections.Generic;
using BravoNor.Engine.Utilities;

namespace BravoNor.Multiplayer.Networking
{
    public interface JsonExecutable : IExecutable
    {
        Dictionary<string, object> Data { get; set; }
        
    }
}
