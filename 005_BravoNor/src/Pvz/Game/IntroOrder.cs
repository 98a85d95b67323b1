/*
 * Which player's intro comes first: the opponent's or the local player's.
 */
namespace Pvz.Game
{
	public enum IntroOrder
	{
		OpponentPlayerFirst,
		LocalPlayerFirst
	}
}
