/*
 * A NewCardDataProvider that never records anything: lookups return fresh empty data or zero, and
 * every write and clear does nothing. The pack-opening test rig passes it to the summary
 * controller.
 */
using System.Collections.Generic;
using BravoNor.Engine.Data;
using BravoNor.Inventory;

namespace BravoNor.UI
{
  public class TestRigNewCardDataProvider : NewCardDataProvider
  {
    /// <summary>
    /// Returns a new default NewCardData on every call and never null, whatever the location or id.
    /// </summary>
    public NewCardData GetNewCardInfo(string location, int cardId)
    {
      return new NewCardData();
    }

    public int GetNewCardCountInLocation(string location, bool includeBrandNew, bool includeNotBrandNewCards)
    {
      return 0;
    }

    public Dictionary<int, NewCardData> GetAllNewCardDataForLocation(string location)
    {
      return new Dictionary<int, NewCardData>();
    }

    public void AddNewCardRecord(int cardId, bool isBrandNew, int copies) { }

    public void ClearNewCardRecord(string location, int cardId) { }

    public void PersistChanges() { }

    public void ClearAll() { }

    public void ClearLocation(string location) { }
  }
}
