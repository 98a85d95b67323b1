using strange.extensions.context.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// The battle's ContextView, on the "GameRoot" object made when a match is made: it creates the
	/// battle's context when it wakes, and the board is parented under it.
	/// </summary>
	public class GameRoot : ContextView
	{
		private void Awake()
		{
			context = new BaseContext(this);
		}
	}
}
