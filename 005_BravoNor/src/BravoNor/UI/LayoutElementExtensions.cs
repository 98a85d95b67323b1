/*
 * Extends LayoutElement with a copy of its layout settings onto the LayoutElement that
 * GetOrAddComponent returns for a target object.
 */
using UnityEngine;
using UnityEngine.UI;
using BravoNor.Utilities;

namespace BravoNor.UI
{
    public static class LayoutElementExtensions
    {
        public static void CopyParamsTo(this LayoutElement layoutElement, GameObject go)
        {
            LayoutElement other = go.GetOrAddComponent<LayoutElement>();

            other.ignoreLayout = layoutElement.ignoreLayout;

            // When the source ignores layout, only that flag is copied. The target's sizes and
            // flexible values keep whatever they had before.
            if (layoutElement.ignoreLayout)
            {
                return;
            }
            
            other.useGUILayout = layoutElement.useGUILayout;
            other.flexibleHeight = layoutElement.flexibleHeight;
            other.flexibleWidth = layoutElement.flexibleWidth;
            other.minHeight = layoutElement.minHeight;
            other.minWidth = layoutElement.minWidth;
            other.preferredHeight = layoutElement.preferredHeight;
            other.preferredWidth = layoutElement.preferredWidth;
        }
    }
}
