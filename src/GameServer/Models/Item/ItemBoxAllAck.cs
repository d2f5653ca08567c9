/*
 * Holds a list of userdata Item objects and a double gold amount; the list is null until set.
 */
using GameServer.Models.userdata;
using System.Collections.Generic;

namespace GameServer.Models.Item
{
    public class ItemBoxAllAck
    {
        public ItemBoxAllAck() { }
        /// <summary>
        /// The type is fully qualified because the enclosing namespace is also named Item, which
        /// would otherwise be what the simple name resolves to.
        /// </summary>
        public List<GameServer.Models.userdata.Item> items { get; set; }
        public double gold { get; set; }
    }
}
