namespace BravoNor.Engine.Data {
    /// <summary>
    /// A player's progress on one event of a quest: the event's id and the count reached.
    /// </summary>
    public class QuestEventProgression {
        public string EventName;
        public int Progress;
    }
}
