/// <summary>
/// Notification methods for pool items, from None to BroadcastMessage, zero to three.
/// </summary>
public enum PoolItemNotificationType : int
{
    None,

    Interface,

    SendMessage,

    BroadcastMessage
}
