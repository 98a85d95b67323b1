using BravoNor.Utilities;
using strange.extensions.signal.impl;

namespace Assets.Scripts.Utilities
{
    /// <summary>
    /// An entry the menu shows as a text field with an OK button; OK dispatches TextEntered with
    /// the field's text.
    /// </summary>
    public class DebugInputFieldCanvasComponent : DebugEntryNode
    {
        public readonly Signal<string> TextEntered = new Signal<string>();
    }
}
