namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The screens whose visits are tracked as UI behaviours.
	/// </summary>
	public enum UIBehaviorTransitionTrackerScreen
	{
		LandingScreen,
		HeroSelect,
		TeamBuilder,
		Collection,
		Store
	}
}
