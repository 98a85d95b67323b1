using System;

namespace BravoNor.Game
{
	/// <summary>
	/// How a block meter fills: from which side, and in how many seconds.
	/// </summary>
	[Serializable]
	public class BlockMeterAnimationProperties
	{
		public BlockMeterFillDirection FillDirection;
		public float TimeToFill;
	}
}
