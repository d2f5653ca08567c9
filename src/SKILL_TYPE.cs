/// <summary>
/// Skill types coded in blocks, with active from 101 and passive from 201.
/// </summary>
public enum SKILL_TYPE : int
{
    None,

    Active_Use = 101,

    Active_Retain,

    Passive_A_Type = 201,

    Passive_B_Type,

    Passive_C_Type,
}
