/*
 * Receives Game Center login status from native code as a string and forwards it as an int.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace IxlaRia
{
	public class GameCenterLoginStatusBroadcastHandler : MonoBehaviour, IGameCenterLoginStatusBroadcastHandler
	{
		[Inject]
		public GameCenterLoginStatusChangedSignal GameCenterLoginStatusChangedSignal { get; set; }

		public void GameCenterLoginChanged(string status)
		{
			// int.Parse throws FormatException on a non-numeric status.
			GameCenterLoginStatusChangedSignal.Dispatch(int.Parse(status));
		}
	}
}
