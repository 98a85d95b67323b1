/*
 * Creates a new consecutive win/loss updater over the injected user service on each call. The
 * creating method is virtual.
 */
using BravoNor.Identity;

namespace BravoNor.Draper
{
	public class ConsecutiveWinLossUpdaterFactory
	{
		[Inject]
		public UserService UserService { private get; set; }

		public virtual ConsecutiveWinLossUpdaterInterface CreateConsecutiveWinLossUpdater()
		{
			return new ConsecutiveWinLossUpdater(UserService);
		}
	}
}
