// Stand-in for the engine's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): the
// active social platform, its local user and achievement progress. The default platform (Game Center
// on iOS) answers from the account signed in on the device (none unless the tests sign one in):
// authentication succeeds with it, else answers "not signed in" on the next frame; achievement
// progress is kept for it.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement { }
	public interface IAchievementDescription { }

	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}

	/// <summary>The platform in use when no other is activated.</summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		/// <summary>The account on the device; null when none.</summary>
		internal string account;
		internal readonly System.Collections.Generic.Dictionary<string, double> achievements = new System.Collections.Generic.Dictionary<string, double>();

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }
		public string userName { get { return authenticated ? account : ""; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = account != null;
			EngineLoop.Post(() => callback(authenticated));
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated)
			{
				achievements[achievementID] = progress;
			}
			var done = authenticated;
			EngineLoop.Post(() => callback(done));
		}
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		static ISocialPlatform active;

		public static ISocialPlatform Active
		{
			get { return active ?? (active = new Local()); }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
	}
}
