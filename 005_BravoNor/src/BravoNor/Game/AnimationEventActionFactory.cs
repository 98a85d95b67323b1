using BravoNor.Engine.Records;

namespace BravoNor.Game
{
	/// <summary>
	/// Makes the presentation's action for a record of the game, its animation made with the
	/// battle's injections.
	/// </summary>
	public class AnimationEventActionFactory
	{
		[Inject]
		public EffectAnimationFactory EffectAnimationFactory { private get; set; }

		public AnimationEventAction CreateCommand(CardMoveRecord record, AnimationEventData eventData)
		{
			var animation = EffectAnimationFactory.CreateEffectAnimation<CardMoveEffectAnimation>();
			animation.CardId = record.CardId;
			animation.DestinationId = record.DestinationId;
			return new AnimationEventAction(animation, eventData);
		}
	}
}
