namespace BravoNor.Game
{
	/// <summary>
	/// What the presentation does for a record of the game: the animation that shows it, and the
	/// animation event of a card's timeline it answers (null when it waits for none).
	/// </summary>
	public class AnimationEventAction
	{
		public readonly AnimationEventData EventData;
		private readonly EffectAnimation Animation;

		public AnimationEventAction(EffectAnimation animation, AnimationEventData eventData)
		{
			Animation = animation;
			EventData = eventData;
		}

		/// <summary>
		/// The record's animation, played whether or not a timeline sends the event.
		/// </summary>
		public EffectAnimation CreateAnimationForRequiredEvent()
		{
			return Animation;
		}
	}
}
