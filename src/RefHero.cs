using System.Collections.Generic;

// 영웅 테이블 행 (table/hero)
public class RefHero
{
	public int idx;
	public string name;
	public double damage;
	public double hire_gold;

	public static RefHero find(int idx)
	{
		RefHero row = null;
		CTableManager.Instance.hero.TryGetValue(idx, out row);
		return row;
	}
}
