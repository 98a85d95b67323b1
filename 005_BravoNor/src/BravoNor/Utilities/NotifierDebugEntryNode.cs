using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    /// <summary>
    /// An entry that dispatches Clicked when chosen.
    /// </summary>
    public class NotifierDebugEntryNode : ActionableEntryNode
    {
        public readonly Signal Clicked = new Signal();

        public override void Execute()
        {
            Clicked.Dispatch();
        }
    }
}
