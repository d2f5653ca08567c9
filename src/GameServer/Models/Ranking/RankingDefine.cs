/*
 * Nests the byte-backed MODE enum, where NONE is 0, SINGLE_CLASSIC is 1 and SURVIVAL is 2.
 */
namespace GameServer.Models.Ranking
{
    public class RankingDefine
    {
        public RankingDefine() { }

        public enum MODE : byte
        {
            NONE = 0,
            SINGLE_CLASSIC,
            SURVIVAL
        }
    }
}
