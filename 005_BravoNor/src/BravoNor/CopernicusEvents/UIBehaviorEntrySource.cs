namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// Where the player entered a UI behaviour from: the screen of the behaviour in progress then, or
	/// none.
	/// </summary>
	public enum UIBehaviorEntrySource
	{
		None,
		LandingScreen,
		HeroSelect,
		TeamBuilder,
		Collection,
		Store
	}
}
