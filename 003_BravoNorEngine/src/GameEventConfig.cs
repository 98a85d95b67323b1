/*
 * Abstract config; each subclass must supply a GameEventTriggerConfig through GetTriggerConfig.
 */
namespace BravoNor.Engine {
    public abstract class GameEventConfig {
        public abstract GameEventTriggerConfig GetTriggerConfig();
    }
}
