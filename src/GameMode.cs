/// <summary>
/// Game modes as ints: Normal zero, Tournament one, Servival two.
/// </summary>
public enum GameMode : int
{
    Normal,

    Tournament,

    Servival,
}
