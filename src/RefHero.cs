using System.Collections.Generic;

// A row of the hero table (table/hero).
public class RefHero
{
	public int idx;
	public double damage;
	public double hire_gold;

	public static RefHero find(int idx)
	{
		RefHero row = null;
		CTableManager.Instance.hero.TryGetValue(idx, out row);
		return row;
	}
}
