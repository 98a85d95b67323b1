using UnityEngine;

namespace BravoNor.Utilities
{
	/// <summary>
	/// Sets the sprite and material of whatever draws a picture on an object.
	/// </summary>
	public interface SpriteSetter
	{
		Sprite sprite { get; set; }

		Material material { get; set; }
	}
}
