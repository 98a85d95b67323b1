using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace BravoNor.Common
{
	/// <summary>
	/// Reads the GATS properties the client keeps under its data path ("GatsProperties.json", a
	/// JSON object of name and value); a property not there has its default. No GATS server is
	/// reached in this build, so the file holds what was stored there.
	/// </summary>
	public abstract class HeroesGatsClient : GatsClientInterface
	{
		private const string PROPERTIES_FILE = "GatsProperties.json";

		public abstract string GetPersistentDataPath();

		public bool GetBooleanProperty(string name, bool defaultValue)
		{
			string path = Path.Combine(GetPersistentDataPath(), PROPERTIES_FILE);
			if (!File.Exists(path))
			{
				return defaultValue;
			}
			Dictionary<string, object> properties = JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(path));
			object value;
			bool result;
			return properties != null && properties.TryGetValue(name, out value) && bool.TryParse(value.ToString(), out result) ? result : defaultValue;
		}
	}
}
