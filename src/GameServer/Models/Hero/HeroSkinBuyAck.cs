/*
 * Carries a HeroSkin together with a long cash amount and an int add count, all settable after
 * construction.
 */
using GameServer.Models.userdata;

namespace GameServer.Models.Hero
{
    public class HeroSkinBuyAck
    {
        public HeroSkinBuyAck() { }
        public HeroSkin skin { get; set; }
        public long cash { get; set; }
        public int add_count { get; set; }
    }
}
