using UnityEngine;

namespace BravoNor.UI
{
	/// <summary>
	/// A screen object and the layer to put it in.
	/// </summary>
	public class ScreenToLayerValues
	{
		public GameObject Screen;

		public int Layer;
	}
}
