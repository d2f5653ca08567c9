/*
 * Server reply to joining a tournament, giving the player's grade.
 */
namespace GameServer.Models.Tournament
{
	public class TournamentJoinAck
	{
		public byte grade { get; set; }
	}
}
