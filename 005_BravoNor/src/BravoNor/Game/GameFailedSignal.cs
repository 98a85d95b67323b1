using BravoNor.Core.Utilities;
using strange.extensions.signal.impl;

namespace BravoNor.Game
{
	/// <summary>
	/// The game could not go on; the error that ended it.
	/// </summary>
	public class GameFailedSignal : Signal<GameErrorCode>
	{
	}
}
