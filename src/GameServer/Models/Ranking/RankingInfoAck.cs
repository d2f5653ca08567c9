/*
 * Holds one UserRankingInfo and a list of them; either can be set through its property or through
 * its update method, which does the same plain assignment.
 */
using System.Collections.Generic;

namespace GameServer.Models.Ranking
{
    public class RankingInfoAck
    {
        public RankingInfoAck() { }

        public UserRankingInfo userinfo { get; set; }
        public List<UserRankingInfo> list { get; set; }

        public void update_user(UserRankingInfo userinfo)
        {
            this.userinfo = userinfo;
        }

        public void update_list(List<UserRankingInfo> list)
        {
            // Stores the caller's list reference, so later changes the caller makes to that list
            // show up here.
            this.list = list;
        }
    }
}
