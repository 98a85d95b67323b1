using System.Collections.Generic;
using BravoNor.Engine.Data;

namespace BravoNor.Identity
{
	/// <summary>
	/// The player's counters (tags) and per-hero games played, kept on the User in the "User"
	/// file; changes are written on Save.
	/// </summary>
	public class UserService : AbstractIdentityBasedPersister<User>
	{
		private User User;

		protected override string GetFileName()
		{
			return "User";
		}

		private Dictionary<string, int> TagCounters
		{
			get
			{
				if (User == null)
				{
					User = LoadOrCreate();
				}
				if (User.TagCounters == null)
				{
					User.TagCounters = new Dictionary<string, int>();
				}
				return User.TagCounters;
			}
		}

		public int GetTagValue(UserTag tag)
		{
			int value;
			return TagCounters.TryGetValue(tag.ToString(), out value) ? value : 0;
		}

		/// <summary>
		/// Adds value to the tag's counter.
		/// </summary>
		public void Tag(UserTag tag, int value)
		{
			TagCounters[tag.ToString()] = GetTagValue(tag) + value;
		}

		/// <summary>
		/// A hero is defined once a counter of games played is kept for it.
		/// </summary>
		public bool IsHeroDefined(string heroId)
		{
			return TagCounters.ContainsKey(heroId);
		}

		public int GetHeroGamesPlayed(string heroId)
		{
			int value;
			return TagCounters.TryGetValue(heroId, out value) ? value : 0;
		}

		public void Save()
		{
			Write(User ?? LoadOrCreate());
		}
	}
}
