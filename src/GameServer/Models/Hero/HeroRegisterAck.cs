/*
 * Groups a Character, a HeroSkin and a preset number and a slot number into one object whose
 * properties are all settable.
 */
using GameServer.Models.userdata;

namespace GameServer.Models.Hero
{
    public class HeroRegisterAck
    {
        public HeroRegisterAck() { }
        public Character hero { get; set; }
        /// <summary>
        /// Being bytes, the preset and slot numbers can only range from 0 to 255.
        /// </summary>
        public byte preset_number { get; set; }
        public byte slot_number { get; set; }
        public HeroSkin skin { get; set; }
    }
}
