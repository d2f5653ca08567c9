using System.Collections.Generic;

// 스킬 테이블 행 (table/skill)
public class RefSkill
{
	public int idx;
	public float damage;
	public float duration;
	public float cooltime;
	public int mana;
	public BUFF_TYPE buff_type;
	public float buff_value;
}

public static class RefSkillList
{
	public static RefSkill get_skill(int idx)
	{
		RefSkill row = null;
		CTableManager.Instance.skill.TryGetValue(idx, out row);
		return row;
	}
}
