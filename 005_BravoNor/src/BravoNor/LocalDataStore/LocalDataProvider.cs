using BravoNor.Engine.Data;
using BravoNor.Identity;

namespace BravoNor.LocalDataStore
{
	/// <summary>
	/// The device's local data, loaded from the "LocalData" file on first use and written back on
	/// PersistLocalData.
	/// </summary>
	public class LocalDataProvider : AbstractIdentityBasedPersister<LocalData>
	{
		private LocalData LocalData;

		protected override string GetFileName()
		{
			return "LocalData";
		}

		public LocalData GetLocalData()
		{
			if (LocalData == null)
			{
				LocalData = LoadOrCreate();
			}
			return LocalData;
		}

		/// <summary>
		/// Forgets the saved local data: the next read starts anew.
		/// </summary>
		public void Clear()
		{
			LocalData = null;
			Delete();
		}

		public void PersistLocalData()
		{
			Write(GetLocalData());
		}
	}
}
