namespace IxlaRia
{
	/// <summary>
	/// Tracks sign-in state pushed from the native plugin and raises a signal only when the state
	/// actually changes.
	/// </summary>
	public class IxlaRiaGameCenterAuthenticationManager : IGameCenterAuthenticationManager
	{
		private GameCenterLoginStatus CurrentLoginStatus;
		private GameCenterLoginStatus PreviousLoginStatus;

		private string GameCenterAuthenticationGameObjectName = "GameCenterAuthenticationManager";

		[Inject]
		public OnGameCenterLoggingInSignal OnGameCenterLoggingInSignal { get; set; }

		[Inject]
		public OnGameCenterLoginCancelledSignal OnGameCenterLoginCancelledSignal { get; set; }

		[Inject]
		public OnGameCenterLoginSuccededSignal OnGameCenterLoginSuccededSignal { get; set; }

		[Inject]
		public GetPersonaWasAuthenticatedByGameCenterSignal GetPersonaWasAuthenticatedByGameCenterSignal { get; set; }

		[PostConstruct]
		public void Init () 
		{
		}

		#region IGameCenterAuthenticationManager implementation

		//This is the object name that GameCenterAuthenticationManager will receive messages on
		public string AuthenticatorManagerName { get { return GameCenterAuthenticationGameObjectName; } }

		public void SendGameCenterObjectNameToPlugin ()
		{
			IxlaRiaBridge_SetGameCenterObjectName (AuthenticatorManagerName);
		}

		/// <summary>
		/// Each entry point first records how the persona was authenticated, then moves to
		/// LoggingIn so the LoggingIn signal fires before the native call starts.
		/// </summary>
		public void LoginToGameCenter ()
		{
			GetPersonaWasAuthenticatedByGameCenterSignal.Dispatch (true);

			OnLoginStatusChanged ((int)GameCenterLoginStatus.LoggingIn);

			IxlaRiaBridge_LoginToGameCenter ();
		}

		public void ShowLoginToGameCenterScreen ()
		{
			GetPersonaWasAuthenticatedByGameCenterSignal.Dispatch (false);

			OnLoginStatusChanged ((int)GameCenterLoginStatus.LoggingIn);

			IxlaRiaBridge_LoginToGameCenterFromLoginView ();
		} 

		public void LoginToGameCenterFromGameSoftRestart (bool wasAuthenticatedByGameCenter)
		{
			GetPersonaWasAuthenticatedByGameCenterSignal.Dispatch (wasAuthenticatedByGameCenter);

			OnLoginStatusChanged ((int)GameCenterLoginStatus.LoggingIn);

			IxlaRiaBridge_LoginFromSoftRestart ();
		}

		//Sometimes it's not enough to check the login status since we get a message that says "Login Succeeded" but we still haven't established a Persona
		//If GameCenter Login is in progress (between login status as LoggingIn and the PersonaCreated or PersonaFailed event)
		//we want to be able to prevent users from dismissing the login by Escaping the login modal, for instance.
		public bool IsLoginInProgress ()
		{
			return (CurrentLoginStatus == GameCenterLoginStatus.LoggingIn);
		}

		/// <summary>
		/// The current status is always stored, but signals fire only on a change. Repeated
		/// LoggedIn messages dispatch once. LoggedOut dispatches nothing.
		/// </summary>
		public void OnLoginStatusChanged (int LoginStatusValue)
		{
			//GameCenter can send concurrent messages
			//we don't want to duplicate them but, we still want to update the login status for the modal to check it
			CurrentLoginStatus = (GameCenterLoginStatus)LoginStatusValue;

			if (PreviousLoginStatus != CurrentLoginStatus)
			{
				switch (CurrentLoginStatus)
				{
				case GameCenterLoginStatus.LoggedOut:
					break;
				case GameCenterLoginStatus.LoggingIn:
					this.OnGameCenterLoggingInSignal.Dispatch ();
					break;
				case GameCenterLoginStatus.LoginCancelled:
					this.OnGameCenterLoginCancelledSignal.Dispatch ();
					break;
				case GameCenterLoginStatus.LoggedIn:
					this.OnGameCenterLoginSuccededSignal.Dispatch ();
					break;
				}
			}

			PreviousLoginStatus = CurrentLoginStatus;
		}

		public string GetGameCenterPlayerAlias ()
		{
			// Any status other than LoggedIn returns an empty alias, so callers never read an
			// alias mid-login.
			if (CurrentLoginStatus == GameCenterLoginStatus.LoggedIn)
			{
				return IxlaRiaBridge_GetUserGameCenterAlias ();
			}
			else
			{
				return string.Empty;
			}
		}
		#endregion

		#region Plugin implementation

		/// <summary>
		/// The native plugin answers a login with a GameCenterLoginChanged message to the object
		/// named by SetGameCenterObjectName.
		/// </summary>
		static void IxlaRiaBridge_LoginToGameCenter ()
		{
			//Login From Cold Start
			IxlaRiaGameCenterPlugin.Login ();
		}

		static void IxlaRiaBridge_LoginToGameCenterFromLoginView ()
		{
			//Login From Login Screen
			IxlaRiaGameCenterPlugin.Login ();
		}

		static void IxlaRiaBridge_SetGameCenterObjectName (string objectName)
		{
			IxlaRiaGameCenterPlugin.SetObjectName (objectName);
		}

		static string IxlaRiaBridge_GetUserGameCenterAlias ()
		{
			return IxlaRiaGameCenterPlugin.GetAlias ();
		}

		static void IxlaRiaBridge_LoginFromSoftRestart ()
		{
			IxlaRiaGameCenterPlugin.Login ();
		}

		#endregion
	}
}
