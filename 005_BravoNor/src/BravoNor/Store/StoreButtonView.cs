using BravoNor.UI;

namespace BravoNor.Store
{
	/// <summary>
	/// The bottom HUD's store button.
	/// </summary>
	public class StoreButtonView : HudButtonView
	{
	}
}
