namespace BravoNor.Social
{
	/// <summary>
	/// What the player is doing, as shown to friends.
	/// </summary>
	public enum HeroesPresenceKey
	{
		None,
		Collection,
		Busy
	}
}
