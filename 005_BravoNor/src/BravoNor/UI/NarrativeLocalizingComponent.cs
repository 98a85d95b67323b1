using System;
using UnityEngine;
using TMPro;
using BravoNor.Common;
using BravoNor.Utilities;

namespace BravoNor.UI
{
    /// <summary>
    /// Helper class used to generate all the LocalizedStrings for the game.
    /// 
    /// Add this component to any prefab you want to have its text localized and then it will automatically scan through all text labels and generate the LocalizedStrings in the localization files during build. 
    /// </summary>
    public class NarrativeLocalizingComponent: MonoBehaviour, LocalizedStringGenerator
    {
        public void GenerateStrings(LocalizedStringWriter writer)
        {
            // Inactive children are not included, so their labels get no key.
            TextMeshPro[] textNodes = GetComponentsInChildren<TextMeshPro>();
            // The index counts every label, including empty ones. The third label under "Intro" is
            // keyed "Intro_2" even if earlier labels are empty, and reordering children changes
            // keys.
            for(int nodeIndex = 0; nodeIndex < textNodes.Length; ++nodeIndex) 
            {
                TextMeshPro textNode = textNodes[nodeIndex];
                
                // A setter is added even to empty labels, which are then skipped and get no key.
                LocalizedTextSetter render = textNode.GetComponent<LocalizedTextSetter>();
                if(render == null)
                {
                    render = textNode.gameObject.AddComponent<LocalizedTextSetter>();
                }
                
                if(String.IsNullOrEmpty(textNode.text))
                    continue;
                
                string key = gameObject.name + "_" + nodeIndex;
                render.Key = key;
                
                writer.AddString(key, textNode.text);
            }
        }
    }
}
