using UnityEngine;
using UnityEngine.UI;

namespace BravoNor.Game
{
	/// <summary>
	/// A player's block meter: a bar filled from 0 to 1 as the player's blocks charge it.
	/// </summary>
	public class BlockMeterViewComponent : MonoBehaviour
	{
		public Image FillImage;

		public float FillPercentage { get; private set; }

		public void SetFillPercentage(float fillPercentage)
		{
			FillPercentage = fillPercentage;
			FillImage.fillAmount = fillPercentage;
		}

		public void SetFillDirection(BlockMeterFillDirection fillDirection)
		{
			FillImage.type = Image.Type.Filled;
			FillImage.fillMethod = Image.FillMethod.Horizontal;
			FillImage.fillOrigin = fillDirection == BlockMeterFillDirection.LeftToRight ? 0 : 1;
		}
	}
}
