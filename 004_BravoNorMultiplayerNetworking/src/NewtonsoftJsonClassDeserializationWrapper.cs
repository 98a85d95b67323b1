using System;
using Newtonsoft.Json;

namespace BravoNor.Multiplayer.Networking
{
	public class NewtonsoftJsonClassDeserializationWrapper : JsonClassDeserializationWrapper
	{
		public object Deserialize(Type type, string json)
		{
			return JsonConvert.DeserializeObject(json, type);
		}

		public string Serialize(Type type, object value)
		{
			return JsonConvert.SerializeObject(value, type, null);
		}
	}
}
