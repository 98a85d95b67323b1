using BravoNor.Utilities;
using UnityEngine;

namespace TowerDefense.Utilities
{
    /// <summary>
    /// An entry with children: a tap opens a level of them beside its own (a second tap, or
    /// selecting another item of its level, closes it, with any level opened from it).
    /// </summary>
    public class SubMenu : BaseMenuItem
    {
        /// <summary>
        /// The submenu whose level this one is in; null on the first level.
        /// </summary>
        public readonly SubMenu ParentMenuItem;

        private MenuLevel OpenLevel;

        public SubMenu(GameObject itemParent, GameObject menuLevelParent, DebugEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer, SubMenu parentMenuItem)
            : this(itemParent, menuLevelParent, entryNode, debugMenuRenderer, parentMenuItem, entryNode.Name + " >")
        {
        }

        protected SubMenu(GameObject itemParent, GameObject menuLevelParent, DebugEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer, SubMenu parentMenuItem, string label)
            : base(itemParent, menuLevelParent, entryNode, debugMenuRenderer, null)
        {
            ParentMenuItem = parentMenuItem;
            SetLabel(label);
            SelectedSignal.AddListener(item => ToggleLevel());
        }

        /// <summary>
        /// The node whose children the level shows.
        /// </summary>
        protected virtual DebugEntryNode GetLevelNode()
        {
            return EntryNode;
        }

        private void ToggleLevel()
        {
            if (OpenLevel != null)
            {
                CloseLevel();
                return;
            }
            OpenLevel = MenuLevel.CreateMenuLevel(MenuLevelParent, GetLevelNode(), DebugMenuRenderer, this);
        }

        private void CloseLevel()
        {
            if (OpenLevel != null)
            {
                OpenLevel.Destroy();
                OpenLevel = null;
            }
        }

        public override void OnDeselected()
        {
            CloseLevel();
        }

        public override void Destroy()
        {
            CloseLevel();
            base.Destroy();
        }
    }
}
