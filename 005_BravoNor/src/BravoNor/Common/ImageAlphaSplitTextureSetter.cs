using UnityEngine;
using UnityEngine.UI;
using BravoNor.Utilities.Graphics;

namespace BravoNor.Common
{
	/// <summary>
	/// This component ensures that alpha split texture is added to image's material if image have a sprite with associated alpha split texture
	/// attached. After that material is not affected when sprite is swapped with sprite that have no associated alpha split texture. 
	/// Will work correctly with dynamic update of image's material.
	/// </summary>
	[RequireComponent(typeof(Image))]
	[DisallowMultipleComponent]
	public class ImageAlphaSplitTextureSetter : MonoBehaviour, IMaterialModifier 
	{
		private Image Image;
		/// <summary>
		/// overrideSprite takes precedence over sprite, matching what the Image renders. Without an
		/// Image this is null.
		/// </summary>
		private Sprite CurrentSprite { get { return Image ? (Image.overrideSprite ?? Image.sprite) : null; } }
		private Sprite LastUsedSprite;

		// should apply alpha split texture once
		private bool DoOnce;

		/// <summary>
		/// Hash code refers to a <see cref="MaterialCacheHashCreator.Generate"/> method result. It is used to identify if the original, default material
		/// of the same image has been changed (based on source date like main texture, material name etc <see cref="MaterialCacheHashCreator.Generate"/>) and
		/// if true apply those changes to the cached material.
		/// </summary>
		private int HashCode;

		/// <summary>
		/// Static, so all images with the same hash key share one cached material copy.
		/// </summary>
		private static readonly MaterialCache Cache = new MaterialCache();

		private void Awake()
		{
			Image = GetComponent<Image>();

			Material defaultMaterial = Image.material;
			// The key is computed from the default material before it is swapped for the cached
			// copy.
			HashCode = MaterialCacheHashCreator.Generate(Image, CurrentSprite, defaultMaterial.name);
			Image.material = Cache.GetMaterial(HashCode, defaultMaterial);

			// Unity won't handle changing material instance on image, that's why we have to update it in callback 
			// which is called after material was changed
			Image.RegisterDirtyMaterialCallback(OnMaterialChangedCallback);
		}

		/// <summary>
		/// Due to bug in Unity Image doesn't handle replacing material on its own
		/// We have to check if we can use cached material or material was (re)set. If material was changed we need to also change HashCode,
		/// to reflect the new material and texture.
		/// </summary>
		private void OnMaterialChangedCallback()
		{
			// if nothing has changed, than don't check anything
			Material defaultMaterial = Image.material;
			// The old key is released only after the new material is acquired. If both keys hit
			// the same entry, its count goes up to 2 and back to 1 instead of dropping to 0 and
			// being destroyed.
			int oldHashCode = HashCode;
			int newHash = MaterialCacheHashCreator.Generate(Image, CurrentSprite, defaultMaterial.name);
			if (oldHashCode == newHash && Cache.IsMaterialForHashCode(newHash, defaultMaterial))
			{
				return;
			}

			// Assigning Image.material marks the material dirty, which would call back into this
			// method, so the callback is detached around the assignment.
			Image.UnregisterDirtyMaterialCallback(OnMaterialChangedCallback);

			HashCode = newHash;
			Image.material = Cache.GetMaterial(newHash, defaultMaterial);
			Cache.RemoveReference(oldHashCode);

			Image.RegisterDirtyMaterialCallback(OnMaterialChangedCallback);

			// refresh AlphaSplitTexture in new material
			DoOnce = true;
		}

		/// <summary>
		/// Removes dirty material callback to prevent memory leak and removes material reference in cache
		/// </summary>
		private void OnDestroy()
		{
			Image.UnregisterDirtyMaterialCallback(OnMaterialChangedCallback);
			Cache.RemoveReference(HashCode);
		}

		private void OnEnable()
		{
			// Forces the alpha texture to be applied again on the next GetModifiedMaterial after
			// enabling.
			DoOnce = true;
		}

		/// <summary>
		/// Sets the alpha split texture properties on the given material
		/// </summary>
		private void SetAlphaTexture(Material baseMaterial)
		{
			Texture2D texture = TryFindAlphaSplitTexture();
			bool isTextureNull = (texture == null);

			// With no alpha split texture, splitting is switched off and a white texture is bound,
			// so the property is never left empty.
			baseMaterial.SetFloat(ShaderUtils.Properties.AlphaSplitEnabled, isTextureNull ? 0 : 1);
			baseMaterial.SetTexture(ShaderUtils.Properties.AlphaTexture, texture ?? Texture2D.whiteTexture);

			DoOnce = isTextureNull; // if texture isn't null, then it was applied and doesn't need to reapply it again
		}

		private Texture2D TryFindAlphaSplitTexture()
		{
			if (!Image || !CurrentSprite)
			{
				return null;
			}

			// Remembering the sprite lets GetModifiedMaterial skip work until the sprite changes.
			LastUsedSprite = CurrentSprite;

			return LastUsedSprite == null ? null : CurrentSprite.associatedAlphaSplitTexture;
		}

		/// <summary>
		/// See <see cref="IMaterialModifier.GetModifiedMaterial"/>
		/// </summary>
		public Material GetModifiedMaterial(Material baseMaterial)
		{
			// Material work is redone only when DoOnce is set or the sprite differs from the last
			// one seen.
			if (!DoOnce && (Image == null || CurrentSprite == LastUsedSprite))
			{
				return baseMaterial;
			}

			SetAlphaTexture(baseMaterial);

			return baseMaterial;
		}
	}
}
