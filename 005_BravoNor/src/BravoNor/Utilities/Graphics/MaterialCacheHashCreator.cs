using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Utilities.Graphics
{
	/// <summary>
	/// Defines a method which allows creating good enough (reasource and application time) unique hash code key for the otherwise non-unique source principals typically representing some UI Graphic or another.
	/// Such key allows distinguish the source material version making it possible to survive source change details like material definition variability (which might be done at any time after the first usage of the defaul material has been aleady cached) or display size change (which affects the actual scale and position of the sliced Sprite) or texture source change (which affects the actual UV mappings for the source Sprite).
	/// The latter unique material definition is intended to be used as the key for a cache operating this material instances. Thus there is no need to duplicate the material for existing UI Graphics components because they rarely change. 
	/// </summary>
	public static class MaterialCacheHashCreator
	{
		/// <summary>
		/// Generates a hash code key representing the individual source material version based on the application principals that define it.
		/// </summary>
		/// <returns>The key that might be used as a caching key to provide serch for a version-specific cached material.</returns>
		/// <param name="image">The <c>Image</c> UI Graphics component whose default material is being customized for the caching.</param>
		/// <param name="sprite">The <c>Sprite</c> source selected for the <c>Image</c> rendering.</param>
		/// <param name="materialName">The application name of the default material being customized for the caching.</param>
		public static int Generate(Image image, Sprite sprite, string materialName)
		{
			// A null sprite yields a null alpha texture in the key.
			Texture2D alphaTexture = sprite ? sprite.associatedAlphaSplitTexture : null;
            // An anonymous type's GetHashCode combines its field hashes. Images with equal
            // material name, main texture, alpha texture and maskable flag get the same key and so
            // share a cached material.
            return new
			{
				materialName = materialName,
				mainTexture = image.mainTexture,
				alphaTexture = alphaTexture,
				maskable = image.maskable
			}.GetHashCode();
		}
	}
}
