/*
 * ItemDropInfo records one drop's gacha index, monster tier, wave number and drop index;
 * ItemDropAck holds a list of these, and ItemDropOpenAck pairs a RewardResult tag with a gold
 * amount and an Item.
 */
using GameServer.Models.userdata;
using System;
using System.Collections.Generic;

namespace GameServer.Models.Item
{
    /// <summary>
    /// Marks only ItemDropInfo for runtime serialization; the other classes here lack the
    /// attribute.
    /// </summary>
    [Serializable]
    public class ItemDropInfo
    {
        public ItemDropInfo() { }
        public int ref_gacha_idx { get; set; }
        public MONSTER_TYPE monster_type { get; set; }
        /// <summary>
        /// As a byte, the wave number can only range from 0 to 255.
        /// </summary>
        public byte wave_number { get; set; }
        public long drop_item_idx { get; set; }

        /// <summary>
        /// The enum is stored as a byte: NORMAL is 0, and the unnumbered members follow as BOSS = 1
        /// and BIGBOSS = 2.
        /// </summary>
        public enum MONSTER_TYPE : byte
        {
            NORMAL = 0,
            BOSS,
            BIGBOSS
        }
    }
    public class ItemDropAck
    {
        public ItemDropAck() { }
        public List<ItemDropInfo> drops { get; private set; }
    }
    public class ItemDropOpenAck
    {
        public ItemDropOpenAck() { }
        public RewardResult result { get; set; }

        public double gold { get; set; }
        /// <summary>
        /// Fully qualified because the enclosing namespace is named Item.
        /// </summary>
        public GameServer.Models.userdata.Item item { get; set; }

        /// <summary>
        /// By implicit numbering, Item is 0 and Gold is 1, stored as a byte.
        /// </summary>
        public enum RewardResult : byte
        {
            Item = 0,
            Gold
        }
    }
}
