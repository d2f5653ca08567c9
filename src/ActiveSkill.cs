using UnityEngine;

// Base of the active skills. The duration is timed in Update, since subclasses call StopAllCoroutines.
public class ActiveSkill : MonoBehaviour
{
	public RefHero ref_hero;
	public RefSkill ref_skill;
	public BUFF_TYPE buff_type;
	public float buff_value;
	public bool is_on;

	float duration_end_time;
	float cooltime_end_time;

	/// <summary>
	/// Starts the duration (and the cooltime unless no_cooltime); while on, the skill's buff counts
	/// in CCoreManager's public buff sums.
	/// </summary>
	public virtual void turn_on(bool no_cooltime)
	{
		this.is_on = true;
		this.duration_end_time = Time.time + this.ref_skill.duration;
		this.cooltime_end_time = no_cooltime ? Time.time : Time.time + this.ref_skill.cooltime;

		if (!CGameManager.Instance.skill_manager.active_skills.Contains(this))
			CGameManager.Instance.skill_manager.active_skills.Add(this);

		CGameEventNotifier.Instance.on_use_skill();
	}

	/// <summary>
	/// Ends the skill before its duration runs out.
	/// </summary>
	public virtual void turn_off()
	{
		this.stop();
	}

	public virtual void on_duration_finished()
	{
		this.stop();
	}

	public virtual void refresh_skill_effect()
	{
	}

	void stop()
	{
		this.is_on = false;
		CGameManager.Instance.skill_manager.active_skills.Remove(this);
	}

	protected void Update()
	{
		if (this.is_on && Time.time >= this.duration_end_time)
		{
			this.on_duration_finished();
		}
	}
}
