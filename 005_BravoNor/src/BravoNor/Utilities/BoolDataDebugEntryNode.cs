using System;

namespace BravoNor.Utilities
{
    /// <summary>
    /// An on/off entry read and written through the given accessors; a step either way flips it.
    /// </summary>
    public class BoolDataDebugEntryNode : AbstractDataDebugEntryNode
    {
        private readonly Func<bool> Getter;
        private readonly Action<bool> Setter;

        public BoolDataDebugEntryNode(string name, Func<bool> getter, Action<bool> setter)
        {
            Name = name;
            Getter = getter;
            Setter = setter;
        }

        public override string GetValueText()
        {
            return Getter() ? "On" : "Off";
        }

        public override void Increment()
        {
            Setter(!Getter());
        }

        public override void Decrement()
        {
            Setter(!Getter());
        }
    }
}
