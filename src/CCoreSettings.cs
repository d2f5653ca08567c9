using UnityEngine;

public static class CCoreSettings
{
	public static BUFF_TYPE get_buff_type_by_skill_idx(int skill_idx)
	{
		return RefSkillList.get_skill(skill_idx).buff_type;
	}

	public static float get_buff_value_by_skill_idx(int skill_idx)
	{
		return RefSkillList.get_skill(skill_idx).buff_value;
	}

	/// <summary>
	/// Keeps a target point inside the battle field: x is clamped into [-limit, limit].
	/// </summary>
	public static void clamp_target_point(float limit, ref Vector3 pos)
	{
		pos.x = Mathf.Clamp(pos.x, -limit, limit);
	}
}
