/// <summary>
/// Byte mode codes for server play and single play. ONEOUT moves single-play SPEED to 2, while
/// server SPEED is 1.
/// </summary>
public enum SERVER_GAME_MODE : byte
{
    CLASSIC,

    SPEED,
}

public enum SINGLEPLAY_SERVER_GAME_MODE : byte
{
    CLASSIC,

    ONEOUT,

    SPEED,
}
