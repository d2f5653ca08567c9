namespace GameServer.Models.Tournament
{
	/// <summary>
	/// Seconds until the next tournament starts.
	/// </summary>
	public class TournamentNextAck
	{
		public int remain_to_start { get; set; }
	}
}
