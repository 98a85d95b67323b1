using System;
using Newtonsoft.Json;

namespace BravoNor.Engine.Data {
    /// <summary>
    /// Turns typed objects into JSON text and back (Newtonsoft.Json).
    /// </summary>
    public class JsonClassDeserializationWrapper {
        public virtual string Serialize(Type type, object value) {
            return JsonConvert.SerializeObject(value, type, null);
        }

        public virtual object Deserialize(Type type, string json) {
            return JsonConvert.DeserializeObject(json, type);
        }
    }
}
