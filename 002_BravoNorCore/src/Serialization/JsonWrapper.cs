using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BravoNor.Core.Serialization
{
	/// <summary>
	/// JSON without classes (Newtonsoft.Json): objects become Dictionary&lt;string, object&gt;,
	/// arrays List&lt;object&gt;, and values strings, longs, doubles, bools or null.
	/// </summary>
	public class JsonWrapper
	{
		private static readonly JsonWrapper Instance = new JsonWrapper();

		public static JsonWrapper GetInstance()
		{
			return Instance;
		}

		public virtual string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value);
		}

		/// <summary>
		/// Text that is not JSON gives null.
		/// </summary>
		public virtual object Deserialize(string json)
		{
			try
			{
				return ToPlain(JToken.Parse(json));
			}
			catch (JsonException)
			{
				return null;
			}
		}

		private static object ToPlain(JToken token)
		{
			switch (token)
			{
				case JObject o:
					return o.Properties().ToDictionary(p => p.Name, p => ToPlain(p.Value));
				case JArray a:
					return a.Select(ToPlain).ToList();
				default:
					return ((JValue)token).Value;
			}
		}
	}
}
