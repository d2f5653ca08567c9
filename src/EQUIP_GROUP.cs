/// <summary>
/// Equipment categories: none, weapon, ammo and accessory, numbered zero to three.
/// </summary>
public enum EQUIP_GROUP : int
{
    None,

    Weapon,

    Ammo,

    Accessory,
}
