using BravoNor.Application;
using BravoNor.Core.Utilities;
using BravoNor.Game;
using BravoNor.Multiplayer.Networking;
using UnityEngine;

namespace BravoNor.PVP
{
	/// <summary>
	/// Sets up the game of a match just made: a new PvP session (play ids, message ids, the poller
	/// and the services that wrap the new game's local ones), the battle ("GameRoot", whose context
	/// binds the game's state and local services), then asks the server for the initial state.
	/// </summary>
	public class StartPvpGameCommand : HeroesCommand
	{
		public override void Execute()
		{
			PvpClientBinder.BindDependencies(injectionBinder.injector);
			PvpClientBinder.BindServices(injectionBinder.injector);
			injectionBinder.Bind<PvpMessageIdProvider>().ToSingleton();
			injectionBinder.Bind<GameStateUtils>().ToSingleton();

			new GameObject("GameRoot").AddComponent<GameRoot>();
			injectionBinder.GetInstance<PvpGameInitializer>().InitializeGame();
		}
	}
}
