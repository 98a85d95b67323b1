/*
 * Holds three integer counters for an event and uses the fsObject attribute to tell FullSerializer
 * to write and read them through a custom direct converter. The converter writes only counters
 * that are not zero. On load it reads back only the keys that are present, so a counter missing
 * from the data stays at zero. For example, Points 3, Started 0, Done 1 is saved with two keys and
 * loads back as the same three values.
 */
using System.Collections.Generic;
using FullSerializer;

namespace BravoNor.Engine.Data {
    [fsObject(Converter = typeof(EventProgressConverter))]
    public class EventProgress {
        public int Points;
        public int Started;
        public int Done;

        public EventProgress Clone() {
            return new EventProgress {
                Points = this.Points,
                Started = this.Started,
                Done = this.Done
            };
        }

        public override string ToString() {
            return string.Format("[points: {0}, started: {1}, done: {2}]", this.Points, this.Started, this.Done);
        }
    }

    public class EventProgressConverter : fsDirectConverter<EventProgress> {
        const string POINTS = "Points";
        const string STARTED = "Started";
        /// <summary>
        /// The Done field is stored under the key "Ended", not "Done", so saved data and any other
        /// reader must use that name.
        /// </summary>
        const string DONE = "Ended";

        public override object CreateInstance(fsData data, System.Type storageType) {
            return new EventProgress();
        }

        protected override fsResult DoSerialize(EventProgress model, Dictionary<string, fsData> serialized) {
            if (model.Points != 0)
                SerializeMember(serialized, POINTS, model.Points);

            if (model.Started != 0)
                SerializeMember(serialized, STARTED, model.Started);

            if (model.Done != 0)
                SerializeMember(serialized, DONE, model.Done);

            return fsResult.Success;
        }

        /// <summary>
        /// Reads each key only if it is present and stops at the first member that fails, returning
        /// the combined result; counters after the failing one keep whatever the model already
        /// held.
        /// </summary>
        protected override fsResult DoDeserialize(Dictionary<string, fsData> data, ref EventProgress model) {
            var result = fsResult.Success;
            if (data.ContainsKey(POINTS)) {
                fsResult subresult;
                if ((subresult = result += DeserializeMember(data, POINTS, out model.Points)).Failed)
                    return result;
            }
            if (data.ContainsKey(STARTED)) {
                fsResult subresult;
                if ((subresult = result += DeserializeMember(data, STARTED, out model.Started)).Failed)
                    return result;
            }
            if (data.ContainsKey(DONE)) {
                fsResult subresult;
                if ((subresult = result += DeserializeMember(data, DONE, out model.Done)).Failed)
                    return result;
            }
            return result;
        }
    }
}
