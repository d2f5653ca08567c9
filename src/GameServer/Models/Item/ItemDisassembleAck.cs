/*
 * Exposes an item index and a skill point count whose setters are private to the class.
 */
using GameServer.Models.userdata;

namespace GameServer.Models.Item
{
    public class ItemDisassembleAck
    {
        public ItemDisassembleAck() { }

        public long item_idx { get; private set; }
        public int skill_point { get; private set; }
    }
}
