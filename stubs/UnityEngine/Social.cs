// Stand-in for the engine's Social API (UnityEngine.Social and UnityEngine.SocialPlatforms): the
// active social platform, its local user and achievement progress. The default platform has no
// account service on this machine: authentication answers "not signed in" on the next frame.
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

	/// <summary>The platform in use when no other is activated: no accounts, nothing reported.</summary>
	public class Local : ISocialPlatform, ILocalUser
	{
		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return false; } }
		public string userName { get { return ""; } }
		public void Authenticate(Action<bool> callback) { EngineLoop.Post(() => callback(false)); }
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { EngineLoop.Post(() => callback(false)); }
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
