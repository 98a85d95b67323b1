/*
 * The kinds of idle; only the regular idle is defined.
 */
namespace BravoNor.Game
{
	public enum IdleType
	{
		IdleRegular
	}
}
