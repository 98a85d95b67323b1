using BravoNor.Common;
using BravoNor.Engine;

namespace BravoNor.Game
{
	/// <summary>
	/// A card's frame: the cost, attack and health it shows, and its animations.
	/// </summary>
	public interface CardFrameView
	{
		void SetDataFromState(EntityState state);

		void SetTrigger(AnimationParameter trigger);
	}
}
