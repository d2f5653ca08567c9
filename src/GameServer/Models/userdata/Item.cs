using System;
using System.Collections.Generic;

namespace GameServer.Models.userdata
{
	public class Item
	{
		public enum ITEM_STATE : byte
		{
			NORMAL = 0,
			REPAIRING,
			BROKEN
		}

		public long idx { get; set; }
		public int ref_item_idx { get; set; }
		public ITEM_STATE state { get; set; }

		// ref_char_idx of the hero wearing it, 0 while it is in the box.
		public int equip_char_idx { get; set; }

		public ITEM_STATE get_item_state()
		{
			return this.state;
		}
	}

	public class ItemList : List<Item>
	{
		public int get_count()
		{
			return this.Count;
		}

		public bool exists(Predicate<Item> match)
		{
			return this.Exists(match);
		}

		public void add(Item item)
		{
			this.Add(item);
		}

		/// <summary>
		/// The broken item of the lowest rarity (the first one on a tie), or null.
		/// </summary>
		public Item find_lowest_rarity_broken_item()
		{
			Item lowest = null;
			foreach (Item item in this)
			{
				if (item.get_item_state() != Item.ITEM_STATE.BROKEN)
					continue;

				if (lowest == null || RefItemList.get_item(item.ref_item_idx).rarity < RefItemList.get_item(lowest.ref_item_idx).rarity)
					lowest = item;
			}
			return lowest;
		}

		/// <summary>
		/// True when an unequipped, unbroken item of this group is made for this hero.
		/// </summary>
		public bool exist_any_item_to_equip(EQUIP_GROUP group, int ref_char_idx)
		{
			return this.Exists(obj =>
			{
				if (obj.get_item_state() == Item.ITEM_STATE.BROKEN || obj.equip_char_idx != 0)
					return false;

				RefItem reference = RefItemList.get_item(obj.ref_item_idx);
				return reference.group == group && reference.ref_char_idx == ref_char_idx;
			});
		}
	}
}
