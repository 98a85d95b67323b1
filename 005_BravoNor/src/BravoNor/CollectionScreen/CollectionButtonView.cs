using BravoNor.UI;

namespace BravoNor.CollectionScreen
{
	/// <summary>
	/// The bottom HUD's collection button.
	/// </summary>
	public class CollectionButtonView : HudButtonView
	{
	}
}
