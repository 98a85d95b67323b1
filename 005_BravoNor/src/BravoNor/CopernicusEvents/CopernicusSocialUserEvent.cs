/*
 * Plain data carrier for the three social values of one event.
 */
namespace BravoNor.CopernicusEvents
{
	public class CopernicusSocialUserEvent
	{
		public string FbId;
		public int FbFriends;
		public int InGameFriends;
	}
}
