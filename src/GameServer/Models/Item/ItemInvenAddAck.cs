/*
 * Holds a current quantity and a current cash balance as settable int and long values.
 */
using GameServer.Models.userdata;

namespace GameServer.Models.Item
{
    public class ItemInvenAddAck
    {
        public ItemInvenAddAck() { }
        public int current_quantity { get; set; }
        public long current_cash { get; set; }
    }
}
