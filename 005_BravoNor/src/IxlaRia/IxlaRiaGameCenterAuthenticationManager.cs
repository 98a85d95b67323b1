/*
 * Tracks the Game Center login status and turns status changes into signals. Each login entry
 * point marks the status LoggingIn locally before calling its bridge function, so
 * IsLoginInProgress is true at once. OnLoginStatusChanged takes the status as an int, stores it,
 * and dispatches the matching signal only when the status differs from the one seen on the
 * previous call. The player alias is queried only while the status is LoggedIn.
 */
using Carrot;
using strange.extensions.context.api;
using UnityEngine;

namespace IxlaRia
{
	public class IxlaRiaGameCenterAuthenticationManager : IGameCenterAuthenticationManager
	{
		public IxlaRiaGameCenterAuthenticationManager()
		{
		}

		private GameCenterLoginStatus CurrentLoginStatus;
		/// <summary>
		/// Status from the previous OnLoginStatusChanged call; because the new status is compared
		/// against it, reporting the same status twice dispatches its signal only once.
		/// </summary>
		private GameCenterLoginStatus PreviousLoginStatus;
		/// <summary>
		/// Exposed as AuthenticatorManagerName and passed to the plugin by
		/// SendGameCenterObjectNameToPlugin.
		/// </summary>
		private string GameCenterAuthenticationGameObjectName = "GameCenterAuthenticationManager";

		[Inject]
		public OnGameCenterLoggingInSignal OnGameCenterLoggingInSignal { get; set; }

		[Inject]
		public OnGameCenterLoginCancelledSignal OnGameCenterLoginCancelledSignal { get; set; }

		[Inject]
		public OnGameCenterLoginSuccededSignal OnGameCenterLoginSuccededSignal { get; set; }

		[Inject]
		public OnGameCenterLoggedOutSignal OnGameCenterLoggedOutSignal { get; set; }

		[PostConstruct]
		public void Init()
		{

		}

		#region IGAMECenterAuthentication Interface

		public string AuthenticatorManagerName
		{
			get
			{
				return GameCenterAuthenticationGameObjectName;
			}
		}

		public void SendGameCenterObjectNameToPlugin()
		{
			IxlaRiaBridge_SetGameCenterObjectName(AuthenticatorManagerName);
		}

		public void LoginToGameCenter()
		{
			IxlaRiaLog.Log("LoginToGameCenter invoked");
			// Calling a login entry point while the status is already LoggingIn dispatches no
			// second logging-in signal, because the status has not changed.
			this.OnLoginStatusChanged ((int)GameCenterLoginStatus.LoggingIn);
			IxlaRiaBridge_LoginToGameCenter ();
		}

		public void ShowLoginToGameCenterScreen()
		{
			IxlaRiaLog.Log(string.Format("ShowLoginToGameCenterScreen invoked"));
			this.OnLoginStatusChanged ((int)GameCenterLoginStatus.LoggingIn);
			IxlaRiaBridge_LoginToGameCenterFromLoginView ();
		}

		public void LoginToGameCenterFromGameSoftRestart()
		{
			IxlaRiaLog.Log("LoginToGameCenterFromGameSoftRestart invoked");
			this.OnLoginStatusChanged((int)GameCenterLoginStatus.LoggingIn);
			IxlaRiaBridge_LoginFromSoftRestart();
		}

		public bool IsLoginInProgress()
		{
			return CurrentLoginStatus == GameCenterLoginStatus.LoggingIn;
		}
		#endregion

		public void OnLoginStatusChanged(int LoginStatusValue)
		{
			IxlaRiaLog.Log(string.Format("OnLoginStatusChanged:{0}", LoginStatusValue));
			// The int is cast without validation; a value with no matching member is stored,
			// matches no case, dispatches nothing, and still becomes the previous status.
			CurrentLoginStatus = (GameCenterLoginStatus)LoginStatusValue;

			if (PreviousLoginStatus != CurrentLoginStatus)
			{
				switch (CurrentLoginStatus)
				{
				case GameCenterLoginStatus.LoggedOut:
					this.OnGameCenterLoggedOutSignal.Dispatch();
					break;
				case GameCenterLoginStatus.LoggingIn:
					this.OnGameCenterLoggingInSignal.Dispatch();
					break;
				case GameCenterLoginStatus.LoginCancelled:
					this.OnGameCenterLoginCancelledSignal.Dispatch();
					break;
				case GameCenterLoginStatus.LoggedIn:
					this.OnGameCenterLoginSuccededSignal.Dispatch();
					break;
				}
			}
			PreviousLoginStatus = CurrentLoginStatus;
		}

		public string GetGameCenterPlayerAlias()
		{
			if(CurrentLoginStatus == GameCenterLoginStatus.LoggedIn)
			{
				return IxlaRiaBridge_GetUserGameCenterAlias();
			}

			return string.Empty;
		}

		#region Bridge Functions

		private static void IxlaRiaBridge_LoginToGameCenter()
		{
		}

		private static void IxlaRiaBridge_LoginToGameCenterFromLoginView()
		{
		}

		private static void IxlaRiaBridge_SetGameCenterObjectName(string objectName)
		{
		}

		private static string IxlaRiaBridge_GetUserGameCenterAlias()
		{
			return string.Empty;
		}

		private static void IxlaRiaBridge_LoginFromSoftRestart()
		{
		}
			
		#endregion
	}
}
