/*
 * A skill table row with its combat and buff values; get_skill gives null for an idx not in the
 * table.
 */
using System.Collections.Generic;

// A row of the skill table (table/skill).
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
