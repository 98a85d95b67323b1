using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.Inventory
{
	/// <summary>
	/// Keeps the new-card records in a NewCardTracker saved to the "NewCards" file.
	/// </summary>
	public class LocalNewCardDataProvider : AbstractIdentityBasedPersister<NewCardTracker>, NewCardDataProvider
	{
		/// <summary>
		/// The locations new cards are shown in.
		/// </summary>
		private static readonly string[] Locations = { "collection" };

		private NewCardTracker Tracker;

		protected override string GetFileName()
		{
			return "NewCards";
		}

		private Dictionary<int, NewCardData> GetPool(string location)
		{
			if (Tracker == null)
			{
				Tracker = LoadOrCreate();
			}
			Dictionary<int, NewCardData> pool;
			if (!Tracker.NewCardRecords.TryGetValue(location, out pool))
			{
				pool = new Dictionary<int, NewCardData>();
				Tracker.NewCardRecords[location] = pool;
			}
			return pool;
		}

		public NewCardData GetNewCardInfo(string location, int cardId)
		{
			NewCardData record;
			return GetPool(location).TryGetValue(cardId, out record) && record != null ? record : new NewCardData();
		}

		public Dictionary<int, NewCardData> GetAllNewCardDataForLocation(string location)
		{
			return new Dictionary<int, NewCardData>(GetPool(location));
		}

		/// <summary>
		/// Copies add up; a card stays brand new until its record is cleared.
		/// </summary>
		public void AddNewCardRecord(int cardId, bool isBrandNew, int copies)
		{
			foreach (string location in Locations)
			{
				Dictionary<int, NewCardData> pool = GetPool(location);
				NewCardData record;
				if (!pool.TryGetValue(cardId, out record))
				{
					record = new NewCardData();
					pool[cardId] = record;
				}
				record.IsBrandNew = record.IsBrandNew || isBrandNew;
				record.NewCopies += copies;
			}
		}

		public void ClearNewCardRecord(string location, int cardId)
		{
			GetPool(location).Remove(cardId);
		}

		public void ClearAll()
		{
			Tracker = null;
			Delete();
		}

		public void PersistChanges()
		{
			GetPool(Locations[0]);
			Write(Tracker);
		}
	}
}
