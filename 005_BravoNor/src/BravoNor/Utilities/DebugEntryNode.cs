using System.Collections.Generic;
using UnityEngine;

namespace BravoNor.Utilities
{
    /// <summary>
    /// An entry of the debug menu: its name, its place in the tree (depth and parent) and its
    /// children; an entry with children opens a submenu. Draw and DrawControls are the legacy GUI
    /// menu's drawing of the entry.
    /// </summary>
    public class DebugEntryNode
    {
        public string Name;
        public int Depth;
        public DebugEntryNode Parent;
        public readonly List<DebugEntryNode> Children = new List<DebugEntryNode>();

        public void AddChild(DebugEntryNode child)
        {
            child.Parent = this;
            child.Depth = Depth + 1;
            Children.Add(child);
        }

        /// <summary>
        /// The name, marked when the entry is the active one.
        /// </summary>
        public string FormattedName(bool active)
        {
            return active ? "> " + Name : Name;
        }

        /// <summary>
        /// Draws the entry's button; true when it was pressed.
        /// </summary>
        public virtual bool Draw(bool active)
        {
            return GUILayout.Button(FormattedName(active), GUILayout.MinHeight(LegacyGuiDebugRendererConstants.MinButtonHeight));
        }

        /// <summary>
        /// Draws the controls of the active entry; an entry has none unless it adds them.
        /// </summary>
        public virtual void DrawControls()
        {
        }
    }
}
