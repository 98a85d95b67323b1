using BravoNor.Utilities;
using UnityEngine;

namespace TowerDefense.Utilities
{
    /// <summary>
    /// An entry that runs its action when tapped.
    /// </summary>
    public class ActionMenuItem : BaseMenuItem
    {
        public ActionMenuItem(GameObject itemParent, GameObject menuLevelParent, ActionableEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer)
            : base(itemParent, menuLevelParent, entryNode, debugMenuRenderer, entryNode.Execute)
        {
        }
    }
}
