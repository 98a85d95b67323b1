using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace BravoNor.Common
{
	/// <summary>
	/// Reference-counted material copies keyed by hash. Every GetMaterial must be matched by one
	/// RemoveReference for the copy to be destroyed.
	/// </summary>
	public class MaterialCache
	{
		private sealed class CacheEntry
		{
			/// <summary>
			/// Material instance that will be used in Graphic's renderers.
			/// </summary>
			public Material Material;

			// it can be negative, if object was destroyed before disable was called
			public int RefCount;

			public CacheEntry([NotNull] Material sourceMaterial)
			{
				// Creating the entry counts as its first reference.
				RefCount = 1;

				// need to copy it, because we don't want to change original material
				Material = new Material(sourceMaterial)
					{
						name = sourceMaterial.name,
						hideFlags = HideFlags.DontSave
					};

				// we have to copy properties because creating material from other material doesn't copy properties
				Material.CopyPropertiesFromMaterial(sourceMaterial);
			}

			public string MaterialName => Material.name;
			public void IncrementRefCount() => RefCount++;
            public void DecrementRefCount() => RefCount--;
            /// <summary>
            /// Zero or negative means no holder remains.
            /// </summary>
            public bool HasReferences() => RefCount > 0;

            public void Release()
            {
				if (Material == null)
				{
					return;
				}
                
				Object.Destroy(Material);
				Material = null;
            }
		}

		private readonly IDictionary<int, CacheEntry> MaterialCacheMap = new Dictionary<int, CacheEntry>();

		/// <summary>
		/// Looks for the material in a cache. If there is no cached material it is created. 
		/// When a cached material is requested its reference count is incremented.
		/// When the material is actually released (no more references) it is destroyed.
		/// </summary>
		/// <returns>A generated material with pre-set shader and alpha texture if necessary.</returns>
		/// <param name="hashCode">Hash/cache key to identify the source material.</param>
		/// <param name="defaultMaterial">Original source material.</param>
		public Material GetMaterial(int hashCode, [NotNull] Material defaultMaterial)
		{
			// For an existing key the same instance is returned and defaultMaterial is ignored.
			if (MaterialCacheMap.ContainsKey(hashCode))
			{
				CacheEntry entry = MaterialCacheMap[hashCode];

				entry.IncrementRefCount();
				
				return entry.Material;
			}
			else
			{
				// A new key copies defaultMaterial. DontSave keeps the copy out of saved scenes.
				CacheEntry entry = new CacheEntry(defaultMaterial);
				MaterialCacheMap.Add(hashCode, entry);

				return entry.Material;
			}
		}

		/// <summary>
		/// Determines whether material with this hash code is in materials cache 
		/// and it is cached version (so different than passed, original material).
		/// </summary>
		/// <returns><c>true</c> if is material for hash code the specified hashCode testedMaterial; otherwise, <c>false</c>.</returns>
		/// <param name="hashCode">Hash/cache key to identify the source material.</param>
		/// <param name="testedMaterial">Material to test.</param>
		public bool IsMaterialForHashCode(int hashCode, [NotNull] Material testedMaterial)
		{
			if (!MaterialCacheMap.ContainsKey(hashCode))
			{
				return false;
			}

			// Only the cached copy matches; the source material passed to GetMaterial never does.
			return testedMaterial == MaterialCacheMap[hashCode].Material;
		}

		/// <summary>
		/// Destroying all cached materials including their references (1:1 count).
		/// </summary>
		public void Release()
		{
			// Destroys every entry whatever its count. Holders still pointing at these materials
			// then reference destroyed objects.
			foreach (CacheEntry entry in MaterialCacheMap.Values)
			{
				DeleteEntry(entry);
			}

			MaterialCacheMap.Clear();
		}

		/// <summary>
		/// Removes the specific material reference. 
		/// The actual material is deleted when there are no more references.
		/// </summary>
		public void RemoveReference(int hashCode)
		{
			// Unknown keys are ignored, so removing an already removed key does nothing.
			if (!MaterialCacheMap.ContainsKey(hashCode))
			{
				return;
			}

			CacheEntry entry = MaterialCacheMap[hashCode];

			entry.DecrementRefCount();

			if (entry.HasReferences())
			{
				return;
			}

			// The key leaves the map first, so the next GetMaterial for it builds a fresh copy.
			MaterialCacheMap.Remove(hashCode);
			DeleteEntry(entry);
		}

		private void DeleteEntry(CacheEntry entry)
		{
			if (entry == null)
			{
				return;
			}
			
			entry.Release();
		}
	}
}
