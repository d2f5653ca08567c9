/*
 * Wraps a single settable HeroSkin reference, which stays null until assigned.
 */
using GameServer.Models.userdata;

namespace GameServer.Models.Hero
{
    public class HeroSkinEquipAck
    {
        public HeroSkinEquipAck() { }
        public HeroSkin skin { get; set; }
    }
}
