namespace GameServer.Models.Tournament
{
	/// <summary>
	/// The running tournament (idx 0 or less: none) and the seconds left to join it.
	/// </summary>
	public class TournamentJoinableAck
	{
		public int tournament_idx { get; set; }
		public int left_to_join { get; set; }
	}
}
