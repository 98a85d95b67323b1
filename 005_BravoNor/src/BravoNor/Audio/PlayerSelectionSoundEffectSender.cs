namespace BravoNor.Audio
{
	/// <summary>
	/// Bound for the hero selection's sound effects; nothing in the game calls it yet.
	/// </summary>
	public class PlayerSelectionSoundEffectSender
	{
	}
}
