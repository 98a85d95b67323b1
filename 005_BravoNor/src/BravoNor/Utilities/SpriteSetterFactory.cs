using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Utilities
{
	public static class SpriteSetterFactory
	{
		/// <summary>
		/// A setter for the object's UI image, or null when it has none.
		/// </summary>
		public static SpriteSetter CreateSpriteSetter(GameObject gameObject)
		{
			Image image = gameObject != null ? gameObject.GetComponent<Image>() : null;
			return image != null ? new ImageSpriteSetter(image) : null;
		}
	}
}
