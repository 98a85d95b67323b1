/*
 * Defines the boolean effect tags an entity can carry. A struct wraps one tag type and converts
 * implicitly from it, and a list of these tags can be searched by type.
 */
using System.Collections.Generic;

namespace BravoNor.Engine {
    /// <summary>Type of boolean effect (tag) on an entity.</summary>
    public enum EffectTagType {
        None = 0,

        Armored = 1,

        Deadly = 2,

        ExtraAttack = 3,

        FrenzyAttack = 4,

        Truestrike = 5,

        DiedNormally = 6,

        Unhurtable = 7,
    }

    public class EffectTagCollection : List<EffectTag> {
        /// <summary>
        /// Scans the list in order and returns true at the first tag whose type matches; an empty
        /// list returns false.
        /// </summary>
        public bool ContainsTag(EffectTagType type) {
            foreach (var item in this) {
                if (item.Type == type) {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>Wrapper of the actual tag type, to allow adding game data later.</summary>
    public struct EffectTag {
        public readonly EffectTagType Type;

        public static implicit operator EffectTag(EffectTagType type) {
            return new EffectTag(type);
        }

        public EffectTag(EffectTagType type) {
            this.Type = type;
        }

        public override string ToString() {
            return this.Type.ToString();
        }
    }
}
