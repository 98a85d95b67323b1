namespace BravoNor.Cheats
{
	/// <summary>
	/// The cheat switches set by the automation and the debug menu.
	/// </summary>
	public class CheatsConfig
	{
		public bool AlwaysShowReturnToHqButtonOnYouWonSummary;
		public bool UseCheatsPurchaseFlow;
	}
}
