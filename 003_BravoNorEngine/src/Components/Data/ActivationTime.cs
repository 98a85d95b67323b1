/*
 * Two activation times, Immediate as 0 and OnDestroyed as 1; GalveTix reads them with ReadEnum.
 */
namespace BravoNor.Engine.Components.Data {
    public enum ActivationTime {
        Immediate,
        OnDestroyed
    }
}
