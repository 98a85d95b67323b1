/*
 * QuestType has no named constants; GalveTix reads it with ReadEnum.
 */
namespace BravoNor.Engine.Data {
    public enum QuestType {
    }
}
