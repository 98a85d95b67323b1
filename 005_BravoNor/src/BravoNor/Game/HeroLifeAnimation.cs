using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Shows a player's life once its hero is on the board.
	/// </summary>
	public class HeroLifeAnimation : EffectAnimation
	{
		public GameObject Life;
		public int PlayerId;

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

		protected override void OnStarted()
		{
			Life.SetActive(true);
			Logger.LogDebug("GAME", "Hero life shown: player " + PlayerId);
			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}
	}
}
