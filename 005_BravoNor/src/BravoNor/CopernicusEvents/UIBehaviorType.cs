namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The UI behaviour: the screen visited.
	/// </summary>
	public enum UIBehaviorType
	{
		None,
		LandingScreen,
		HeroSelect,
		TeamBuilder,
		Collection,
		Store
	}
}
