using Assets.Scripts.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace TowerDefense.Utilities
{
    /// <summary>
    /// A text-field entry: the field, and an OK button that hands the field's text to the entry.
    /// </summary>
    public class CanvasComponentsMenuItem : BaseMenuItem
    {
        public CanvasComponentsMenuItem(GameObject itemParent, GameObject menuLevelParent, DebugInputFieldCanvasComponent entryNode, UguiDebugMenuRenderer debugMenuRenderer)
            : base(itemParent, menuLevelParent, entryNode, debugMenuRenderer, null)
        {
            var fieldObject = new GameObject("Field");
            fieldObject.transform.SetParent(ItemObject.transform, false);
            InputField field = fieldObject.AddComponent<InputField>();
            debugMenuRenderer.CreateButton(ItemObject, "OK", "OK", () => entryNode.TextEntered.Dispatch(field.text));
        }
    }
}
