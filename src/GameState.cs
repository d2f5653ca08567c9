/// <summary>
/// Game flow states with fixed values from zero to six.
/// </summary>
public enum GameState : int
{
    NONE = 0,

    READY = 1,

    ENTER = 2,

    CLEAR = 3,

    OVER = 4,

    IDLE = 5,

    WAIT = 6,
}
