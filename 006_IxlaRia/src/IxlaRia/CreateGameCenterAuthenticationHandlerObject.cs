/*
 * Creates a GameObject named by the Game Center manager, adds the status broadcast handler to it,
 * rebinds the handler interface to that instance and injects it, then gives the object's name to
 * the plugin so native status messages reach it.
 */
using strange.extensions.command.impl;
using strange.extensions.injector.api;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class CreateGameCenterAuthenticationHandlerObjectSignal : Signal
	{
	}

	public class CreateGameCenterAuthenticationHandlerObjectCommand : Command
	{
		[Inject]
		public IGameCenterAuthenticationManager GameCenterAuthenticationManager { get; set; }

		public override void Execute()
		{
			GameObject gameCenterLoginHandlerObject = new GameObject(GameCenterAuthenticationManager.AuthenticatorManagerName);
			
			GameCenterLoginStatusBroadcastHandler gameCenterStatusBroadcastHandler = gameCenterLoginHandlerObject.AddComponent<GameCenterLoginStatusBroadcastHandler>();
			
			// Replaces the type binding from GameCenterBinder so injections get this scene
			// instance; AddComponent bypasses the injector, so the explicit Inject fills the
			// signal property before the plugin is told the name.
			injectionBinder.Unbind<IGameCenterLoginStatusBroadcastHandler>();
            injectionBinder.Bind<IGameCenterLoginStatusBroadcastHandler>().ToValue(gameCenterStatusBroadcastHandler).ToSingleton();
            injectionBinder.injector.Inject(gameCenterStatusBroadcastHandler);

			GameCenterAuthenticationManager.SendGameCenterObjectNameToPlugin();
		}
	}
}
