/// <summary>
/// Identifies active skills. The codes start at 10101 and 10201, and each later member counts up by
/// one.
/// </summary>
public enum ACTIVE_SKILL : int
{
    None,

    CarpetBombing = 10101,

    BunshinMagic,

    MissileBombing,

    IncreasedReloadSpeed = 10201,

    IncreasedNPCAttackSpeed,

    StrengthBarrier,

    IncreasedCriticalChance,

    IncreasedGoldChance,

    IncreasedDamage,
}
