using BravoNor.Engine;
using UnityEngine;

namespace BravoNor.Game
{
	/// <summary>
	/// Shows a card's move: its view goes under the view of the place it moved to, which lists
	/// its cards from its children. A card or place with no view leaves nothing to move.
	/// </summary>
	public class CardMoveEffectAnimation : EffectAnimation
	{
		public int CardId;
		public int DestinationId;

		private bool IsComplete;

		[Inject]
		public EntityViewMapper EntityViewMapper { private get; set; }

		[Inject]
		public ChannelLogger Logger { private get; set; }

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
			var cardView = EntityViewMapper.GetViewObject<CardView>(CardId);
			var destination = EntityViewMapper.GetViewObject<UnityEngine.Component>(DestinationId);
			if (cardView != null && destination != null)
			{
				cardView.GetGameObject().transform.SetParent(destination.transform, false);
				Logger.LogDebug("GAME", "Card " + CardId + " moved to " + destination.name);
			}
			IsComplete = true;
			CompleteSignal.Dispatch(this);
		}
	}
}
