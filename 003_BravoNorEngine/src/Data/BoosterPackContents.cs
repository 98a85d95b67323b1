/*
 * One booster pack item, a value-type struct holding an Id string and an IsHero bool.
 */
namespace BravoNor.Engine.Data {
    public struct BoosterPackContents {
        public bool IsHero;
        public string Id;
    }
}
