using BravoNor.Engine;

namespace BravoNor.Game
{
	/// <summary>
	/// Brings a player's hero onto the board.
	/// </summary>
	public class HeroIntroEffectAnimation : EffectAnimation
	{
		public PlayerView PlayerView;

		[Inject]
		public ChannelLogger Logger { private get; set; }

		private bool IsComplete;

		public override bool IsCompleted()
		{
			return IsComplete;
		}

		public override bool CanYield()
		{
			return IsComplete;
		}

		/// <summary>
		/// The hero's model has no intro clip here, so the intro ends as it shows the hero.
		/// </summary>
		protected override void OnStarted()
		{
			PlayerView.ShowHero();
			Logger.LogDebug("GAME", "Hero intro: " + PlayerView.name);
			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}
	}
}
