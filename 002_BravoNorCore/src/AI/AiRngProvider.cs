/*
 * Contract for supplying a 64-bit seed value through GetSeed.
 */
namespace BravoNor.Core.AI
{
	public interface AiRngProvider
	{
		ulong GetSeed();
	}
}
