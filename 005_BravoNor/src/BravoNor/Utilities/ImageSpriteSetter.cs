using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Sets the sprite and material of a UI image.
	/// </summary>
	public class ImageSpriteSetter : SpriteSetter
	{
		private readonly Image Image;

		public ImageSpriteSetter(Image image)
		{
			Image = image;
		}

		public Sprite sprite
		{
			get { return Image.sprite; }
			set { Image.sprite = value; }
		}

		public Material material
		{
			get { return Image.material; }
			set { Image.material = value; }
		}
	}
}
