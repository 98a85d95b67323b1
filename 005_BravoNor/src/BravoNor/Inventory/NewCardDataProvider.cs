using System.Collections.Generic;
using BravoNor.Engine.Data;

namespace BravoNor.Inventory
{
	/// <summary>
	/// Which cards are new to the player, per location they are shown in (e.g. "collection").
	/// </summary>
	public interface NewCardDataProvider
	{
		/// <summary>
		/// Never null: a card that is not new gives a record with no new copies.
		/// </summary>
		NewCardData GetNewCardInfo(string location, int cardId);

		Dictionary<int, NewCardData> GetAllNewCardDataForLocation(string location);

		/// <summary>
		/// Records copies just received in every location.
		/// </summary>
		void AddNewCardRecord(int cardId, bool isBrandNew, int copies);

		void ClearNewCardRecord(string location, int cardId);

		void PersistChanges();

		/// <summary>
		/// Forgets every record, saved ones too.
		/// </summary>
		void ClearAll();
	}
}
