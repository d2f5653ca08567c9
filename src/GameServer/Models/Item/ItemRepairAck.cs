/*
 * Declares three settable data shapes, each carrying a working_craftsmen count and naming the item
 * either by index or as a full Item, plus ItemDefine, which only nests the RepairTimeRequestType
 * enum.
 */
using GameServer.Models.userdata;

namespace GameServer.Models.Item
{
    public class ItemRepairAck
    {
        public ItemRepairAck() { }
        public long item_idx { get; set; }
        public int duration { get; set; }
        public int working_craftsmen { get; set; }
    }

    public class ItemRepairCancelAck
    {
        public ItemRepairCancelAck() { }
        public long item_idx { get; set; }
        public int working_craftsmen { get; set; }
    }

    public class ItemRepairTimeAck
    {
        public ItemRepairTimeAck() { }
        public long user_cash { get; set; }
        /// <summary>
        /// Fully qualified because the enclosing namespace is named Item.
        /// </summary>
        public GameServer.Models.userdata.Item item { get; set; }
        public int working_craftsmen { get; set; }
    }

    public class ItemDefine
    {
        public ItemDefine() { }

        /// <summary>
        /// CASH is 0 and AD is 1, stored as a byte.
        /// </summary>
        public enum RepairTimeRequestType : byte
        {
            CASH = 0,
            AD
        }
    }
}
