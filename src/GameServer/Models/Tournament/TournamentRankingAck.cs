using System.Collections.Generic;
using GameServer.Models.Ranking;

namespace GameServer.Models.Tournament
{
	/// <summary>
	/// The tournament ranking list and the player's own entry (null when not ranked).
	/// </summary>
	public class TournamentRankingAck
	{
		public List<UserRankingInfo> list { get; set; }
		public UserRankingInfo userinfo { get; set; }
	}
}
