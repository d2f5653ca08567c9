/// <summary>
/// Byte volume levels with the values 0, 25, 50 and 100.
/// </summary>
public enum SOUND_VOLUME : byte
{
    Off = 0,

    Low = 25,

    Middle = 50,

    High = 100,
}
