using UnityEngine;

namespace BravoNor
{
	/// <summary>
	/// Marks the root object of a loaded screen; the screen's prefabs are its children.
	/// </summary>
	public class ScreenRoot : MonoBehaviour
	{
	}
}
