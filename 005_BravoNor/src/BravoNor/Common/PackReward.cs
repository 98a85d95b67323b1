namespace BravoNor.Common
{
	/// <summary>
	/// A reward found in a booster pack.
	/// </summary>
	public class PackReward
	{
		public enum RewardType
		{
			Card,
			Hero
		}
	}
}
