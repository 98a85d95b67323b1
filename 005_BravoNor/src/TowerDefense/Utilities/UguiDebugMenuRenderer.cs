using BravoNor.Utilities;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TowerDefense.Utilities
{
    /// <summary>
    /// Draws the debug menu with UI objects under its own object: one level per open submenu,
    /// side by side, each a scrolled column of buttons. Sizes scale with the screen's height.
    /// </summary>
    public class UguiDebugMenuRenderer : MonoBehaviour
    {
        private const float ReferenceScreenHeight = 1080f;
        private const float ReferenceLayerWidth = 400f;
        private const float ReferenceItemHeight = 40f;

        private MenuLevel RootLevel;

        public float ScreenScale
        {
            get { return Screen.height / ReferenceScreenHeight; }
        }

        public float MenuLayerWidth
        {
            get { return ReferenceLayerWidth * ScreenScale; }
        }

        /// <summary>
        /// Shows the entries of the root node as the first level.
        /// </summary>
        public void Open(DebugEntryNode rootNode)
        {
            Close();
            RootLevel = MenuLevel.CreateMenuLevel(gameObject, rootNode, this);
        }

        public void Close()
        {
            if (RootLevel != null)
            {
                RootLevel.Destroy();
                RootLevel = null;
            }
        }

        /// <summary>
        /// Anchors and pivots the object's rect at its parent's top left corner.
        /// </summary>
        public static RectTransform AddTopLeftRectTransform(GameObject gameObject)
        {
            RectTransform rectTransform = gameObject.AddComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(0, 1);
            rectTransform.anchorMax = new Vector2(0, 1);
            rectTransform.pivot = new Vector2(0, 1);
            return rectTransform;
        }

        /// <summary>
        /// A button named after the entry, labelled by a child text, one item high.
        /// </summary>
        public GameObject CreateButton(GameObject parent, string name, string label, UnityAction onClick)
        {
            var buttonObject = new GameObject(name);
            buttonObject.transform.SetParent(parent.transform, false);
            AddTopLeftRectTransform(buttonObject).sizeDelta = new Vector2(MenuLayerWidth, ReferenceItemHeight * ScreenScale);
            buttonObject.AddComponent<Image>();
            buttonObject.AddComponent<Button>().onClick.AddListener(onClick);

            var labelObject = new GameObject("Label");
            labelObject.transform.SetParent(buttonObject.transform, false);
            Text text = labelObject.AddComponent<Text>();
            text.text = label;
            return buttonObject;
        }
    }
}
