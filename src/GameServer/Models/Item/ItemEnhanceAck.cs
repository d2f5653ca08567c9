/*
 * Exposes an item index, a level and a skill point count, each with a setter private to the class.
 */
using GameServer.Models.userdata;

namespace GameServer.Models.Item
{
    public class ItemEnhanceAck
    {
        public ItemEnhanceAck() { }

        public long item_idx { get; private set; }
        public int level { get; private set; }
        public int skill_point { get; private set; }
    }
}
