/*
 * Adds nothing to HudButtonView; only its own type sets it apart.
 */
namespace BravoNor.UI
{
	public class QuestButtonView : HudButtonView
	{
	}
}
