namespace IxlaRia
{
	public interface IGameCenterAuthenticationManager
	{
		string AuthenticatorManagerName { get; }
		void SendGameCenterObjectNameToPlugin();

		/// <summary>
		/// Launches the Game Center Login flow.
		/// </summary>
		void LoginToGameCenter();

		/// <summary>
		/// Shows the Game Center signup screen.
		/// </summary>
		void ShowLoginToGameCenterScreen();

		void LoginToGameCenterFromGameSoftRestart(bool wasAuthenticatedByGameCenter);

		/// <summary>
		/// The status arrives as a plain int, so callers and implementers must agree on its values.
		/// </summary>
		void OnLoginStatusChanged(int LoginStatusValue);

		bool IsLoginInProgress();
		string GetGameCenterPlayerAlias();
	}
}
