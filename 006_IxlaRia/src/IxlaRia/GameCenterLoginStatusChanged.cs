/*
 * Passes a native Game Center login status code on to the authentication manager.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace IxlaRia
{
	public class GameCenterLoginStatusChangedSignal : Signal<int>
	{
		//this handles login status changes triggers by native side
	}

	public class GameCenterLoginStatusChangedCommand : Command
	{
		/// <summary>
		/// Filled from the int payload of GameCenterLoginStatusChangedSignal, which dispatches that
		/// single value.
		/// </summary>
		[Inject]
		public int LoginStatus { get; set; }

		[Inject]
		public IGameCenterAuthenticationManager GameCenterAuthenticationManager { get; set; }

		public override void Execute()
		{
			GameCenterAuthenticationManager.OnLoginStatusChanged(LoginStatus);
		}
	}
}
