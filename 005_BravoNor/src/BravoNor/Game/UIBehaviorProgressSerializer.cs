/*
 * Converts UIBehaviorProgressPersistence to and from bytes through a ModelSerializationPlatform
 * built with a new GalveTix. Each call creates its own platform, so the serializer keeps no state
 * between calls.
 */
using BravoNor.Engine.Utilities;
using BravoNor.Matchmaking;

namespace BravoNor.Game
{
	public class UIBehaviorProgressSerializer
	{
		
		public UIBehaviorProgressPersistence Deserialize(byte[] rawBytes)
		{
			// The platform fills this fresh object in place, and the same object is returned.
			UIBehaviorProgressPersistence uiBehaviorProgressPersistence = new UIBehaviorProgressPersistence();
			ModelSerializationPlatform modelSerializationPlatform = new ModelSerializationPlatform(new GalveTix());
			
			modelSerializationPlatform.Deserialize(rawBytes, uiBehaviorProgressPersistence);
			
			return uiBehaviorProgressPersistence;
		}
		
		public byte[] Serialize(UIBehaviorProgressPersistence uiBehaviorProgressPersistence)
		{
			ModelSerializationPlatform modelSerializationPlatform = new ModelSerializationPlatform(new GalveTix());

			return modelSerializationPlatform.Serialize(uiBehaviorProgressPersistence);
		}
	}
}
