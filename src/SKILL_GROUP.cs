/// <summary>
/// Skill groups: None at zero, then active, passive and charging as one to three.
/// </summary>
public enum SKILL_GROUP : int
{
    None,

    Active,

    Passive,

    Charging,
}
