/*
 * Two-valued wifi state. Off is the enum's default, zero.
 */
namespace BravoNor.Common
{
	public enum WifiStatus
	{
		Off,
		On
	}
}
