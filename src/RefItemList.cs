using System.Collections.Generic;

// A row of the item table (table/item).
public class RefItem
{
	public int idx;
	public int rarity;
	public EQUIP_GROUP group;
	public int ref_char_idx;
}

public static class RefItemList
{
	public static RefItem get_item(int idx)
	{
		RefItem row = null;
		CTableManager.Instance.item.TryGetValue(idx, out row);
		return row;
	}
}
