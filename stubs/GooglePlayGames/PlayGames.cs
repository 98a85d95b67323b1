// Stand-in for the Google Play Games plugin: its client configuration, the Play Games social platform
// and its local user. No Google Play account can be reached from this machine: sign-in answers "not
// signed in" on the next frame, server auth codes and achievement updates fail.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public enum CommonStatusCodes { SuccessCached = -1, Success = 0, SignInRequired = 4, NetworkError = 7 }

	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesLocalUser : ILocalUser
	{
		public bool authenticated { get; internal set; }
		public string userName { get { return ""; } }
		public string AvatarURL { get { return ""; } }
		public void Authenticate(Action<bool> callback) { EngineLoop.Post(() => callback(authenticated)); }
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		PlayGamesClientConfiguration configuration;

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		public static void InitializeInstance(PlayGamesClientConfiguration config) { Instance.configuration = config; }

		/// <summary>Makes Play Games the engine's active social platform.</summary>
		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }

		public void GetServerAuthCode(Action<CommonStatusCodes, string> callback)
		{
			EngineLoop.Post(() => callback(user.authenticated ? CommonStatusCodes.NetworkError : CommonStatusCodes.SignInRequired, null));
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { EngineLoop.Post(() => callback(false)); }
		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback) { EngineLoop.Post(() => callback(false)); }
		public void ShowAchievementsUI() { }
		public void SignOut() { user.authenticated = false; }
	}
}
