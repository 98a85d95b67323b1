using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Draper
{
	/// <summary>
	/// The streak in the user's tags: a win adds to the wins in a row and ends a losing streak, a
	/// loss the other way round; saved at once.
	/// </summary>
	public class ConsecutiveWinLossUpdater : ConsecutiveWinLossUpdaterInterface
	{
		private readonly UserService UserService;

		public ConsecutiveWinLossUpdater(UserService userService)
		{
			UserService = userService;
		}

		public void RecordWin()
		{
			Record(UserTag.CONSECUTIVE_WINS, UserTag.CONSECUTIVE_LOSSES);
		}

		public void RecordLoss()
		{
			Record(UserTag.CONSECUTIVE_LOSSES, UserTag.CONSECUTIVE_WINS);
		}

		private void Record(UserTag streak, UserTag endedStreak)
		{
			UserService.Tag(streak, 1);
			UserService.Tag(endedStreak, -UserService.GetTagValue(endedStreak));
			UserService.Save();
		}
	}
}
