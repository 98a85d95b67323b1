using BravoNor.Engine;
using strange.extensions.command.impl;

namespace BravoNor.Application
{
	/// <summary>
	/// Base of the game's commands; run by the app context's signal command binder. CommandLogger
	/// is the shared channel logger.
	/// </summary>
	public class HeroesCommand : Command
	{
		[Inject]
		public ChannelLogger CommandLogger { get; set; }
	}
}
