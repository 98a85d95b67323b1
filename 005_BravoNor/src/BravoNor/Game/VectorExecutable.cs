using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Something done at a world point.
	/// </summary>
	public interface VectorExecutable
	{
		void Execute(Vector3 position);
	}
}
