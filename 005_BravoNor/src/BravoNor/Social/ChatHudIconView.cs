using BravoNor.UI;

namespace BravoNor.Social
{
	/// <summary>
	/// The bottom HUD's chat button.
	/// </summary>
	public class ChatHudIconView : HudButtonView
	{
	}
}
