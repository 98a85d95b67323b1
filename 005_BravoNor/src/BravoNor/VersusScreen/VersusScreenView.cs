using strange.extensions.mediation.impl;

namespace BravoNor.VersusScreen
{
	/// <summary>
	/// The versus layout loaded with hero select; it animates while a match is being shown.
	/// </summary>
	public class VersusScreenView : View
	{
		public bool IsAnimating;

		public bool GetIsAnimating()
		{
			return IsAnimating;
		}
	}
}
