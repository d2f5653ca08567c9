/// <summary>
/// Byte animation kinds: None at zero, then reloading, shooting and skill.
/// </summary>
public enum ANIMATION_TYPE : byte
{
    None,

    Reload_Turn,

    Reloading,

    Shoot,

    Shoot_Top,

    Shoot_Bottom,

    Skill,
}
