namespace BravoNor.Engine.Data {
    public class QuestEventProgression { }
}
