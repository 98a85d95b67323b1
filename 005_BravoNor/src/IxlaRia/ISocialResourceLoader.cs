using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace IxlaRia
{
    /// <summary>
    /// The host game's resource loading, handed to the framework so its views load the game's way.
    /// </summary>
    public interface ISocialResourceLoader
    {
        Object LoadResource(string resourcePath);

        void LoadResourceAsync(string resourcePath, Action<Object> onResourceLoaded);

        GameObject InstantiatePrefab(GameObject templatePrefab);
    }
}
