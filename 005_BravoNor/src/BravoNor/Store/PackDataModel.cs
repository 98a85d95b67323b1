using UnityEngine;
using ValidationAndParsing;

namespace BravoNor.Store
{
	/// <summary>
	/// The pack definitions the client knows: those of the game's data (Resources/Data/Packs)
	/// until others are set.
	/// </summary>
	public class PackDataModel
	{
		private PackDataCollection PackDataCollection;

		public void SetPackDataCollection(PackDataCollection packDataCollection)
		{
			PackDataCollection = packDataCollection;
		}

		public PackDataCollection GetPackDataCollection()
		{
			if (PackDataCollection == null)
			{
				PackDataCollection packs = new PackDataCollection();
				packs.SetPackData(Resources.Load<TextAsset>("Data/Packs").text);
				PackDataCollection = packs;
			}
			return PackDataCollection;
		}
	}
}
