using BravoNor.Utilities;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TowerDefense.Utilities
{
    /// <summary>
    /// An entry's button in a menu level. A tap selects it (SelectedSignal) and then runs the
    /// item's own action, if it has one.
    /// </summary>
    public class BaseMenuItem
    {
        public readonly Signal<BaseMenuItem> SelectedSignal = new Signal<BaseMenuItem>();

        protected readonly GameObject MenuLevelParent;
        protected readonly DebugEntryNode EntryNode;
        protected readonly UguiDebugMenuRenderer DebugMenuRenderer;
        protected readonly GameObject ItemObject;

        private readonly UnityAction OnTapped;

        public BaseMenuItem(GameObject itemParent, GameObject menuLevelParent, DebugEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer, UnityAction onTapped)
        {
            MenuLevelParent = menuLevelParent;
            EntryNode = entryNode;
            DebugMenuRenderer = debugMenuRenderer;
            OnTapped = onTapped;
            ItemObject = debugMenuRenderer.CreateButton(itemParent, entryNode.Name, entryNode.Name, HandleTap);
        }

        /// <summary>
        /// Shows the text on the item's label.
        /// </summary>
        protected void SetLabel(string text)
        {
            ItemObject.GetComponentInChildren<Text>().text = text;
        }

        private void HandleTap()
        {
            SelectedSignal.Dispatch(this);
            if (OnTapped != null)
            {
                OnTapped();
            }
        }

        /// <summary>
        /// Another item of the level was selected.
        /// </summary>
        public virtual void OnDeselected()
        {
        }

        public virtual void Destroy()
        {
            Object.Destroy(ItemObject);
        }
    }
}
