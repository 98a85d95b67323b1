/*
 * Declares integer hash generation for a Graphic and an optional source material, where either
 * argument may be null.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Utilities.Graphics
{
    public interface IMaterialCacheHashCreator<in T> where T: Graphic
    {
        int Generate([CanBeNull] T obj, [CanBeNull] Material sourceMaterial);
        int Generate([CanBeNull] T obj);
    }
}
