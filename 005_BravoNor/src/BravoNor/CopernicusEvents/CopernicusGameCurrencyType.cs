namespace BravoNor.CopernicusEvents
{
	/// <summary>
	/// The kind of thing a holdings change is about.
	/// </summary>
	public enum CopernicusGameCurrencyType
	{
		Pack,
		Card,
		Hero
	}
}
