/*
 * Turns a raw serialized envelope into an executable that can be run. The bytes are deserialized
 * into a PvpEnvelopeMessage, and its Type string picks the executable class. The injection binder
 * then builds that class and hands it the envelope's inner Data bytes. Types other than
 * "FailureResponse" and "SuccessResponse" get one shared executable that does nothing.
 */
namespace BravoNor.Multiplayer.Networking
{
    using System;
    using Engine;
    using Engine.Dtos;
    using Engine.Utilities;
    using strange.extensions.injector.api;

    public class PvpEnvelopeExecutableFactory
    {
        [Inject] public ISerializationPlatform SerializationPlatform { private get; set; }
        [Inject] public IInjectionBinder InstanceFactory { private get; set; }
        
        /// <summary>
        /// One instance serves every call that meets an unknown envelope type.
        /// </summary>
        private readonly IExecutable NullExecutable = new NullPvpEnvelopExecutable();

        /// <summary>
        /// A deserialization exception is written to the console and not rethrown, so the caller
        /// gets the envelope as far as it was filled.
        /// </summary>
        private PvpEnvelopeMessage ParseEnvelope(byte[] envelopeByteArray)
        {
            var envelope = new PvpEnvelopeMessage();
            try
            {
                SerializationPlatform.Deserialize(envelopeByteArray, envelope);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return envelope;
        }

        public virtual IExecutable CreateExecutable(byte[] envelopeBytes)
        {
            var envelope = ParseEnvelope(envelopeBytes);
            if(envelope.Type == "FailureResponse")
            {
                return CreateExecutable<PvpReceiveFailureExecutable>(envelope.Data);
            }
            if(envelope.Type == "SuccessResponse")
            {
                return CreateExecutable<PvpReceiveSuccessExecutable>(envelope.Data);
            }
            return NullExecutable;
        }

        /// <summary>
        /// T comes from the binder so its injected members are filled, and Data is set before the
        /// caller runs Execute. T must also implement IExecutable, or the cast throws.
        /// </summary>
        private IExecutable CreateExecutable<T>(byte[] data) where T:IEnvelopeExecutable
        {
            var executable = InstanceFactory.GetInstance<T>();
            executable.Data = data;
            return (IExecutable)executable;
        }
    }
}
