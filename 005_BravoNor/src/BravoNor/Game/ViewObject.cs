using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// An object shown on the board that a touch can land on.
	/// </summary>
	public interface ViewObject
	{
		GameObject GetGameObject();

		/// <summary>
		/// True when the world point is on the object.
		/// </summary>
		bool Overlaps(Vector2 point);
	}
}
