namespace BravoNor.Game
{
	/// <summary>
	/// An event a card's animation sends at a moment of its timeline (the hit of an attack ...),
	/// by name.
	/// </summary>
	public class AnimationEventData
	{
		public string EventName;
	}
}
