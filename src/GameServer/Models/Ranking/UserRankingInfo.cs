/*
 * One ranking entry: a player's nickname, score and rank.
 */
namespace GameServer.Models.Ranking
{
	public class UserRankingInfo
	{
		public string nickname { get; set; }
		public long score { get; set; }
		public long rank { get; set; }
	}
}
