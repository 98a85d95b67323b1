/*
 * Declares ZombieSurprisePhaseStartRecord; SurprisePhaseStartEffect uses it as its type argument.
 */
namespace BravoNor.Engine.Records {
    public class ZombieSurprisePhaseStartRecord { }
}
