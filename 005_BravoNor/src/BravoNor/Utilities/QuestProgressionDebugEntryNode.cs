using strange.extensions.signal.impl;

namespace BravoNor.Utilities
{
    /// <summary>
    /// An entry that sets the linear quest progression to its step: chosen, it dispatches
    /// SetProgressionSignal with the step.
    /// </summary>
    public class QuestProgressionDebugEntryNode : ActionableEntryNode
    {
        private readonly int Progression;

        public Signal<int> SetProgressionSignal { get; private set; }

        public QuestProgressionDebugEntryNode(int progression)
        {
            Progression = progression;
            Name = "Quest progression " + progression;
            SetProgressionSignal = new Signal<int>();
        }

        public override void Execute()
        {
            SetProgressionSignal.Dispatch(Progression);
        }
    }
}
