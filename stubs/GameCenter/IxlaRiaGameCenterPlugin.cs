// Stand-in for the social framework's native iOS Game Center plugin: it signs the player in to Game
// Center (the engine's Social API platform, which answers from the account on the device), links
// that account to the Nimble persona, and sends the login status (0 logged out, 2 logged in,
// 3 cancelled) to the scene object named by the game, as the native side does.
using UnityEngine;

public static class IxlaRiaGameCenterPlugin
{
	const string Authenticator = "AUTHENTICATOR_IOS_GAME_CENTER";
	static string objectName;

	public static void SetObjectName(string name) { objectName = name; }

	/// <summary>Signs in (the login view, a cold start and a soft restart all ask the platform the same way).</summary>
	public static void Login()
	{
		Social.localUser.Authenticate(success =>
		{
			if (success)
			{
				NimbleBridgeRuntime.World.Nexus.LogIn(Authenticator, Social.localUser.userName);
			}
			var target = objectName != null ? GameObject.Find(objectName) : null;
			if (target != null)
			{
				target.SendMessage("GameCenterLoginChanged", success ? "2" : "3");
			}
		});
	}

	public static string GetAlias() { return Social.localUser.authenticated ? Social.localUser.userName : string.Empty; }
}
