/*
 * Wraps a single int score that stays 0 until set.
 */
namespace GameServer.Models.Ranking
{
    public class ScoreAck
    {
        public ScoreAck() { }

        public int score { get; set; }
    }
}
