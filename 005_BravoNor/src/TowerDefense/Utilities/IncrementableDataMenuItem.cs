/*
 * Builds a debug menu entry that steps a data node's value with two buttons and labels itself with
 * the node's name and value, redrawing the label after every step.
 */
using BravoNor.Utilities;
using UnityEngine;

namespace TowerDefense.Utilities
{
    /// <summary>
    /// An entry showing "name: value" with a "-" and a "+" button that step the value.
    /// </summary>
    public class IncrementableDataMenuItem : BaseMenuItem
    {
        private readonly AbstractDataDebugEntryNode DataNode;

        public IncrementableDataMenuItem(GameObject itemParent, GameObject menuLevelParent, AbstractDataDebugEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer)
            : base(itemParent, menuLevelParent, entryNode, debugMenuRenderer, null)
        {
            DataNode = entryNode;
            debugMenuRenderer.CreateButton(ItemObject, "Decrement", "-", () => Step(false));
            debugMenuRenderer.CreateButton(ItemObject, "Increment", "+", () => Step(true));
            // The label shows the current value from the start, before any button is pressed.
            ShowValue();
        }

        private void Step(bool up)
        {
            if (up)
            {
                DataNode.Increment();
            }
            else
            {
                DataNode.Decrement();
            }
            // The text is read back from the node after the change, so it follows the node rather
            // than a count kept here.
            ShowValue();
        }

        private void ShowValue()
        {
            SetLabel(DataNode.Name + ": " + DataNode.GetValueText());
        }
    }
}
