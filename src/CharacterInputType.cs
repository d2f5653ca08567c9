/// <summary>
/// Byte choice of manual or automatic input, with Manual as zero.
/// </summary>
public enum CharacterInputType : byte
{
    Manual,

    Automatic,
}
