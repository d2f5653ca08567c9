/// <summary>
/// Item kinds coded in hundreds: equipment from 101, ammo from 201 and accessories from 301, so
/// AntiTankRocket is 109. The hundreds digit equals the matching EQUIP_GROUP value.
/// </summary>
public enum ITEM_TYPE : int
{
    None,

    // Equip
    SubMachineGun = 101,

    AssaultRifle,

    LightMachineGun,

    HeavyMachineGun,

    SniperRifle,

    AntiTankRifle,

    GrenadeMachineGun,

    Mortar,

    AntiTankRocket,

    // Ammo
    Bullet_Small = 201,

    Bullet_Medium,

    Bullet_Large,

    Bullet_XLarge,

    Grenade,

    Shell,

    Rocket,

    // Accessory
    Magazine = 301,

    AmmunitionBelt,

    Gunbarrel,

    Scope,

    FieldRation,

    GrenadeLauncher,

    RepairKit,
}
