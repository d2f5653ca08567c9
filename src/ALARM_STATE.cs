/// <summary>
/// Two-state byte switch, with Off as zero and On as one.
/// </summary>
public enum ALARM_STATE : byte
{
    Off,

    On
}
