using System.Collections.Generic;

public class CSkillManager
{
	public int mana;

	// Skills that are on now (ActiveSkill adds itself on turn_on and leaves when it ends).
	public List<ActiveSkill> active_skills = new List<ActiveSkill>();

	public bool is_enough_mana(int ref_skill_idx)
	{
		return this.mana >= RefSkillList.get_skill(ref_skill_idx).mana;
	}

	/// <summary>
	/// After a team change, the buff skills that are on put their effects on the new heroes.
	/// </summary>
	public void refresh_active_buff_skill_effect()
	{
		foreach (ActiveSkill skill in this.active_skills)
		{
			if (skill.buff_type != BUFF_TYPE.None)
				skill.refresh_skill_effect();
		}
	}
}
