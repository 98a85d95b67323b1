using TMPro;

namespace BravoNor.Game
{
	/// <summary>
	/// Shows the block meter's text (its charge count ...) as the meter fills.
	/// </summary>
	public class BlockMeterTextAnimation : EffectAnimation
	{
		public TextMeshProUGUI Label;
		public string Text;

		private bool IsComplete;

		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return true;
		}

		protected override void OnStarted()
		{
			Label.text = Text;
			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}
	}
}
