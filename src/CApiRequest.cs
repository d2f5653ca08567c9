/// <summary>
/// One call to the game server. The owner decides how a failure is handled (CNetworkErrorManager).
/// </summary>
public class CApiRequest
{
	public enum REQUEST_OWNER
	{
		USER,		// the player's own action: a failure asks to retry
		SYSTEM,		// start-up and login calls
	}

	public string uri;
	public REQUEST_OWNER request_owner;

	// JSON sent with the request.
	public string body;
}
