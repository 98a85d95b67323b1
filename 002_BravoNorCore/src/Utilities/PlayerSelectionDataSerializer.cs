using System;
using BravoNor.Engine.Dtos;

namespace BravoNor.Core.Utilities
{
	/// <summary>
	/// Selection data as text: base64 of its serialized bytes, the form matchmaking sends.
	/// </summary>
	public class PlayerSelectionDataSerializer
	{
		[Inject]
		public ISerializationPlatform SerializationPlatform { private get; set; }

		public string SerializeToString(PlayerSelectionData data)
		{
			return Convert.ToBase64String(SerializationPlatform.Serialize(data));
		}
	}
}
