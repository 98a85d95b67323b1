/*
 * Empty PropertyAttribute that marks a serialized field and carries no data.
 */
using UnityEngine;

namespace Assets.Scripts.Utilities
{
    public class ReferenceToPrefabAttribute : PropertyAttribute
    {
    }
}
