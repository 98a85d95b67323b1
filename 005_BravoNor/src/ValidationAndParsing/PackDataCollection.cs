using System.Collections.Generic;
using Newtonsoft.Json;

namespace ValidationAndParsing
{
	/// <summary>
	/// The pack definitions read from their JSON: a list of packs, each with its id and slots.
	/// </summary>
	public class PackDataCollection
	{
		private readonly PackCatalog Catalog = new PackCatalog();

		public void SetPackData(string json)
		{
			Catalog.PackDefinitions.Clear();
			foreach (PackDefinition pack in JsonConvert.DeserializeObject<List<PackDefinition>>(json))
			{
				Catalog.PackDefinitions[pack.Id] = pack;
			}
		}

		/// <summary>
		/// Null for an id no pack has.
		/// </summary>
		public PackDefinition Lookup(string packId)
		{
			PackDefinition pack;
			Catalog.PackDefinitions.TryGetValue(packId, out pack);
			return pack;
		}

		public PackCatalog GetCatalog()
		{
			return Catalog;
		}
	}
}
