/// <summary>
/// Two placements for state objects: attach to a single object, or create a new one.
/// </summary>
public enum STATE_OBJECT_TYPE : int
{
    ATTACH_TO_SINGLE_OBJECT = 0,

    CREATE_NEW_OBJECT = 1
}
