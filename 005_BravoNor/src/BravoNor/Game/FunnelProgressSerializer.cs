/*
 * Converts FunnelPersistence to and from bytes with ModelSerializationPlatform, building a new
 * platform instance on each call.
 */
using BravoNor.Engine.Utilities;
using BravoNor.Matchmaking;

namespace BravoNor.Game
{
	public class FunnelProgressSerializer
	{
		public FunnelProgressSerializer()
		{
		}

        /// <summary>
        /// Fills a newly created FunnelPersistence from the bytes and returns it.
        /// </summary>
        public FunnelPersistence Deserialize(byte[] rawBytes)
        {
			FunnelPersistence funnelProgress = new FunnelPersistence();
			var modelSerializer = new ModelSerializationPlatform(new GalveTix());
			modelSerializer.Deserialize(rawBytes, funnelProgress);
			return funnelProgress;
        }

		public byte[] Serialize(FunnelPersistence funnelPersistence)
        {
			var modelSerializer = new ModelSerializationPlatform(new GalveTix());
			return modelSerializer.Serialize(funnelPersistence);
        }
	}
}
