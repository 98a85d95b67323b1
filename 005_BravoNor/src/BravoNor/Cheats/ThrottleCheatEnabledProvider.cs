namespace BravoNor.Cheats
{
	/// <summary>
	/// An area's throttle cheat flag, bound by its ThrottleCheats name.
	/// </summary>
	public class ThrottleCheatEnabledProvider
	{
	}
}
