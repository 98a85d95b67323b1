using System;

namespace BravoNor.Multiplayer.Networking
{
	/// <summary>
	/// Turns JSON text into an object of a given class and back.
	/// </summary>
	public interface JsonClassDeserializationWrapper
	{
		object Deserialize(Type type, string json);

		string Serialize(Type type, object value);
	}
}
