/// <summary>
/// Byte stage kind: WAVE is zero and BOSS is one.
/// </summary>
public enum StageType : byte
{
    WAVE,

    BOSS,
}
