/*
 * Builds one column of a debug menu out of uGUI objects: a scroll rect under the menu root, a
 * masked viewport, and a vertically laid-out panel with one item for each child of a
 * DebugEntryNode. CreateMenuLevel builds this hierarchy and then AddEntries makes the items. Each
 * item's SelectedSignal is routed to HandleMenuItemSelected, so at most one item is tracked as
 * selected and the previous one is told it was deselected. Destroy tears down the items and then
 * the root object.
 */
using TowerDefense.Utilities;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace BravoNor.Utilities
{
    /// <summary>
    /// A single level of the menu.
    /// </summary>
    public class MenuLevel
    {
        private GameObject MenuLevelRoot;
        private UguiDebugMenuRenderer DebugMenuRenderer;

        private readonly List<BaseMenuItem> MenuItems = new List<BaseMenuItem>();
        private BaseMenuItem SelectedMenuItem = null;

        /// <summary>
        /// The items are destroyed before the root, and the selection is cleared so that a later
        /// select does not call OnDeselected on a destroyed item.
        /// </summary>
        public void Destroy()
        {
            foreach (var item in MenuItems)
            {
                item.Destroy();
            }
            MenuItems.Clear();

            Object.Destroy(MenuLevelRoot);
            SelectedMenuItem = null;
        }

        public static MenuLevel CreateMenuLevel(GameObject menuRoot, DebugEntryNode rootNode, UguiDebugMenuRenderer debugMenuRenderer,
            SubMenu parentMenuItem = null)
        {
            // The width is the renderer's layer width and the height is half the screen, for
            // example 540 on a 1080-pixel-high screen.
            var menuSize = new Vector2(debugMenuRenderer.MenuLayerWidth, 0.5f * Screen.height);

            // Level block (contains its own scroll rect and viewport)
            GameObject scrollRect = new GameObject(string.Format("Menu Level {0} Scroll Rect", rootNode.Name));
            ScrollRect scrollComponent = scrollRect.AddComponent<ScrollRect>();
            scrollComponent.horizontal = false;
            scrollComponent.scrollSensitivity = 30.0f;
            // Passing false keeps the local layout values instead of preserving the world position
            // under the new parent.
            scrollRect.transform.SetParent(menuRoot.transform, false);

            RectTransform scrollRectTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(scrollRect);
            scrollRectTransform.sizeDelta = menuSize;

            // Viewport
            GameObject viewPort = new GameObject("ViewPort");
            viewPort.transform.SetParent(scrollRect.transform, false);
            RectTransform viewPortTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(viewPort);
            viewPortTransform.sizeDelta = menuSize;
            scrollComponent.viewport = viewPortTransform;

            Image viewPortImage = viewPort.AddComponent<Image>();
            // The Mask added next clips children to this Image, and an alpha of 0.01 keeps it
            // nearly invisible.
            viewPortImage.color = new Color(0, 0, 0, 0.01f);
            viewPort.AddComponent<Mask>();

            // panel within viewport
            GameObject panel = new GameObject("Panel");
            panel.transform.SetParent(viewPort.transform, false);
            RectTransform panelTransform = UguiDebugMenuRenderer.AddTopLeftRectTransform(panel);
            // This height is only a starting value; the ContentSizeFitter below resizes the panel
            // vertically to the preferred height of its laid-out items.
            panelTransform.sizeDelta = new Vector2(debugMenuRenderer.MenuLayerWidth, Screen.height);

            ContentSizeFitter fitter = panel.AddComponent<ContentSizeFitter>();
            fitter.verticalFit = ContentSizeFitter.FitMode.PreferredSize;

            VerticalLayoutGroup layoutGroup = panel.AddComponent<VerticalLayoutGroup>();
            layoutGroup.childAlignment = TextAnchor.UpperCenter;
            // Spacing scales with the screen, so a ScreenScale of 2 gives 2 units between items.
            layoutGroup.spacing = 1 * debugMenuRenderer.ScreenScale;
            layoutGroup.childForceExpandWidth = false;
            layoutGroup.childForceExpandHeight = false;

            scrollComponent.content = panelTransform;

            // Let LayoutGroup know how big this should be.
            LayoutElement layoutElement = scrollRect.AddComponent<LayoutElement>();
            layoutElement.minWidth = debugMenuRenderer.MenuLayerWidth;

            // The object initializer can set private fields because this is a static member of the
            // same class.
            MenuLevel menuLevel = new MenuLevel
            {
                MenuLevelRoot = scrollRect,
                DebugMenuRenderer = debugMenuRenderer
            };
            // Entries are added only after DebugMenuRenderer is set, because MenuItemForNode
            // passes it to every item.
            menuLevel.AddEntries(panel, menuRoot, rootNode, parentMenuItem);

            return menuLevel;
        }

        /// <summary>
        /// itemParent is the panel that receives the items. menuLevelParent is the menu root, which
        /// is passed on to every item along with parentMenuItem.
        /// </summary>
        private void AddEntries(GameObject itemParent, GameObject menuLevelParent, DebugEntryNode root, SubMenu parentMenuItem = null)
        {
            foreach (var childEntryNode in root.Children)
            {
                var item = MenuItemForNode(itemParent, menuLevelParent, childEntryNode, parentMenuItem);
                item.SelectedSignal.AddListener(HandleMenuItemSelected);
                MenuItems.Add(item);
            }
        }

        /// <summary>
        /// Order matters. Any node with children becomes a SubMenu whatever its type. Leaf nodes
        /// are then matched by type in a fixed sequence, and unmatched nodes fall back to a plain
        /// BaseMenuItem. Only SubMenu receives parentMenuItem.
        /// </summary>
        private BaseMenuItem MenuItemForNode(GameObject itemParent, GameObject menuLevelParent, DebugEntryNode entryNode, SubMenu parentMenuItem = null)
        {
            // if it has children, make a submenu.
            if (entryNode.Children.Count > 0)
            {
                return new SubMenu(itemParent, menuLevelParent, entryNode, DebugMenuRenderer, parentMenuItem);
            }

            // otherwise, build a node type based on node type.
            var actionableNode = entryNode as ActionableEntryNode;
            if (actionableNode != null)
            {
                return new ActionMenuItem(itemParent, menuLevelParent, actionableNode, DebugMenuRenderer);
            }

            var boolDataItem = entryNode as AbstractDataDebugEntryNode;
            if (boolDataItem != null)
            {
                    return new IncrementableDataMenuItem(itemParent, menuLevelParent, boolDataItem, DebugMenuRenderer);
            }

            var detailListItem = entryNode as DetailListDebugEntryNode;
            if (detailListItem != null)
            {
                return new DetailListMenuItem(itemParent, menuLevelParent, detailListItem, DebugMenuRenderer);
            }

            var otherEntry = entryNode as Assets.Scripts.Utilities.DebugInputFieldCanvasComponent;
            if (otherEntry != null)
            {
                return new CanvasComponentsMenuItem(itemParent, menuLevelParent, otherEntry, DebugMenuRenderer);
            }

            return new BaseMenuItem(itemParent, menuLevelParent, entryNode, DebugMenuRenderer, null);
        }

        /// <summary>
        /// Selecting the current item again does nothing. Otherwise the previous item gets
        /// OnDeselected and the new one is stored; the first selection simply stores it.
        /// </summary>
        private void HandleMenuItemSelected(BaseMenuItem menuItem)
        {
            if (menuItem == SelectedMenuItem)
            {
                return;
            }

            if (SelectedMenuItem != null)
            {
                SelectedMenuItem.OnDeselected();
            }
            SelectedMenuItem = menuItem;
        }
    }
}
