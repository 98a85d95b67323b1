/*
 * Exposes a read-write flag for whether the MelveRen cheat is on.
 */
namespace BravoNor.Cheats
{
	public interface MelveRenCheatEnabledProviderInterface
	{
		bool MelveRenCheatEnabled { get; set; }
	}
}
