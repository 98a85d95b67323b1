namespace BravoNor.Progression
{
	/// <summary>
	/// Where the player is in the plants' first-time tutorial.
	/// </summary>
	public enum PlantFtueProgress
	{
		InDeckbuilderTutorial1,
		InDeckbuilderTutorial2,
		InDeckbuilderTutorial3,
		Complete
	}
}
