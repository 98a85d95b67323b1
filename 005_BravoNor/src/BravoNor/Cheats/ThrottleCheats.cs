namespace BravoNor.Cheats
{
	/// <summary>
	/// The names of the throttle cheat flags, one per area.
	/// </summary>
	public enum ThrottleCheats
	{
		Social
	}
}
