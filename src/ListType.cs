/// <summary>
/// Byte list categories: none, hero, team, item and shop, zero to four.
/// </summary>
public enum ListType : byte
{
    None,

    Hero,

    Team,

    Item,

    Shop,
}
