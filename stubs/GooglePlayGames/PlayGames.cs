// Stand-in for the Google Play Games plugin: its client configuration, the Play Games social platform
// and its local user. It answers from the Google account signed in on the device (none unless the
// tests sign one in): sign-in succeeds with that account, its server auth code names it, and
// achievement updates are kept for it; without an account sign-in answers "not signed in".
using System;
using System.Collections.Generic;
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
		/// <summary>The Google account on the device; null when none.</summary>
		internal string account;

		public bool authenticated { get; internal set; }
		public string userName { get { return authenticated ? account : ""; } }
		public string AvatarURL { get { return ""; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = account != null;
			EngineLoop.Post(() => callback(authenticated));
		}
	}

	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		PlayGamesClientConfiguration configuration;

		/// <summary>Each achievement's progress (percent, or steps for incremental ones).</summary>
		internal readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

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
			EngineLoop.Post(() => callback(user.authenticated ? CommonStatusCodes.Success : CommonStatusCodes.SignInRequired, user.authenticated ? "code:" + user.account : null));
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Update(achievementID, v => Math.Max(v, progress), callback);
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			Update(achievementID, v => v + steps, callback);
		}

		void Update(string achievementID, Func<double, double> change, Action<bool> callback)
		{
			if (user.authenticated)
			{
				double value;
				achievements.TryGetValue(achievementID, out value);
				achievements[achievementID] = change(value);
				Debug.Log("Play Games stand-in: achievement " + achievementID + " of " + user.account + " at " + achievements[achievementID]);
			}
			var done = user.authenticated;
			EngineLoop.Post(() => callback(done));
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Play Games stand-in: achievements of " + (user.authenticated ? user.account : "nobody signed in") + ": " + string.Join(", ", achievements));
		}

		public void SignOut() { user.authenticated = false; }
	}
}
