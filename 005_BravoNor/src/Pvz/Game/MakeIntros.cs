/*
 * Plays the intros in the order given by an IntroOrder value.
 */
namespace Pvz.Game
{
    public interface MakeIntros
	{
		void MakeIntros(IntroOrder order);
	}
}
