using BravoNor.Utilities;
using UnityEngine;

namespace TowerDefense.Utilities
{
    /// <summary>
    /// An entry whose tap opens a level listing its details, read as it opens, one line an item.
    /// </summary>
    public class DetailListMenuItem : SubMenu
    {
        private readonly DetailListDebugEntryNode DetailNode;

        public DetailListMenuItem(GameObject itemParent, GameObject menuLevelParent, DetailListDebugEntryNode entryNode, UguiDebugMenuRenderer debugMenuRenderer)
            : base(itemParent, menuLevelParent, entryNode, debugMenuRenderer, null, entryNode.Name + " >")
        {
            DetailNode = entryNode;
        }

        protected override DebugEntryNode GetLevelNode()
        {
            var details = new DebugEntryNode { Name = DetailNode.Name, Depth = DetailNode.Depth };
            foreach (string line in DetailNode.GetDetails())
            {
                details.AddChild(new DebugEntryNode { Name = line });
            }
            return details;
        }
    }
}
