namespace BravoNor.UI
{
	/// <summary>
	/// Holds the top HUD once it is created, for code that animates into it.
	/// </summary>
	public class TopHudProvider
	{
		private HudView TopHud;

		public void SetTopHud(HudView hudView)
		{
			TopHud = hudView;
		}

		public HudView GetTopHud()
		{
			return TopHud;
		}
	}
}
