/*
 * Implements GameObjectInstantiator with plain Unity instantiation and optional parenting; the
 * generic context-aware overload is not supported.
 */
using System;
using UnityEngine;

namespace BravoNor.UI
{
    public class SimpleUnityGameObjectInstantiator : GameObjectInstantiator
    {
        public GameObject InstantiatePrefabWithoutContextAdd(GameObject prefab, GameObject parent = null)
        {
            GameObject newObject = (GameObject)GameObject.Instantiate(prefab);
            if (parent != null)
            {
                // Passing false keeps the prefab's local position, rotation and scale relative to
                // the new parent.
                newObject.transform.SetParent(parent.transform, false);
            }

            return newObject;
        }

        public I InstantiatePrefab<I, T>(GameObject prefabObject, GameObject parent = null) where I : class where T : strange.extensions.mediation.impl.View, I
        {
            // Every call throws, so only InstantiatePrefabWithoutContextAdd is usable with this
            // class.
            throw new NotSupportedException("SimpleUnityGameObjectInstantiator does not support context-aware instantiation.");
        }
    }
}
