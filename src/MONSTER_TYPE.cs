/// <summary>
/// The hundreds digit gives the boss tier and the units digit the size, so Boss_Medium is 202.
/// </summary>
public enum MONSTER_TYPE : int
{
    Small = 101,

    Medium = 102,

    Large = 103,

    Boss_Small = 201,

    Boss_Medium = 202,

    Boss_Large = 203,

    Big_Boss_Small = 301,

    Big_Boss_Medium = 302,

    Big_Boss_Large = 303,
}
