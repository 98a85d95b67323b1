/*
 * Fetches a component and adds one when it is absent, either as the same type or as a
 * MonoBehaviour type D that implements T.
 */
using UnityEngine;

namespace BravoNor.Utilities
{
    public static class MonoBehaviorExtensions
    {
        public static T GetComponentOrDefault<T, D>(this MonoBehaviour behaviour) where D : MonoBehaviour, T where T : class
        {
            T component = behaviour.GetComponent<T>();
            // Casting to UnityEngine.Object makes the null test use Unity's overloaded comparison,
            // so a destroyed component counts as missing. This matters because T is only
            // constrained to class.
            return (component as Object) != null ? component : behaviour.gameObject.AddComponent<D>();
        }

        public static T GetComponentOrDefault<T>(this MonoBehaviour behaviour) where T : MonoBehaviour
        {
            return behaviour.GetComponentOrDefault<T, T>();
        }

        /// <summary>
        /// The object's T component, added when it has none.
        /// </summary>
        public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
        {
            T component = gameObject.GetComponent<T>();
            return component != null ? component : gameObject.AddComponent<T>();
        }
    }
}
