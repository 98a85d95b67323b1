/*
 * Effect holding only a GroupId string, with no methods of its own.
 */
namespace BravoNor.Engine.Effects {
    public class RemoveBuffEffect : Effect {
        public string GroupId;
    }
}
