/// <summary>
/// Byte wave grouping: None, Basic or Add, zero to two.
/// </summary>
public enum WAVE_GROUP : byte
{
    None,

    Basic,

    Add,
}
