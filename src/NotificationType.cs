/// <summary>
/// Notification kinds numbered from one, so no member has the value zero.
/// </summary>
public enum NotificationType : int
{
    MP_MAX = 1,

    REPAIR_COMPLETED,

    REPAIR_CAN_ADS,

    EXPEDTION_START,

    EXPEDTION_JOIN_TIME,

    EXPEDTION_OVER_TIME,
}
