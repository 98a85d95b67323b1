using strange.extensions.command.impl;

namespace BravoNor.Application
{
	/// <summary>
	/// Base of the game's commands; run by the app context's signal command binder.
	/// </summary>
	public class HeroesCommand : Command
	{
	}
}
