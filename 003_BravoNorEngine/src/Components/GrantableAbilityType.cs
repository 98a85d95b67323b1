/*
 * Eight grantable ability kinds, numbered 0 (AddFlying) to 7 (BurningSnowPinPierce); GalveTix
 * reads them through ReadEnum.
 */
namespace BravoNor.Engine.Components {
    public enum GrantableAbilityType {
        AddFlying,
        AddFirewall,
        FirewallIceAndFire,
        FlyingIceAndFire,
        FlyingFirewallIceAndFire,
        BurningSnowPin,
        BurningSnowPierce,
        BurningSnowPinPierce
    }
}
