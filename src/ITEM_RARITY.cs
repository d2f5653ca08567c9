/// <summary>
/// Item rarity tiers: None at zero, then Old through Latest as one to five.
/// </summary>
public enum ITEM_RARITY : int
{
    None,

    Old,

    Modern,

    Contemporary,

    New,

    Latest,
}
