/*
 * Active skill that drops fire_count projectiles from the sky, one every 0.3 seconds, around a
 * point just ahead of the first spawned enemy. turn_on restarts routine_action and shows
 * world_shadow. turn_off stops the drops and hides the shadow, while on_duration_finished only
 * hides the shadow, so any drops left keep falling. Each projectile comes from a pool, carries
 * damage scaled by the hero, the skill and the public buff, and is tweened straight down,
 * exploding on landing.
 */
using UnityEngine;
using System;
using System.Collections;
using DG.Tweening;

// 액티브 스킬 : 융단 폭격
public class AS_CarpetBombing : ActiveSkill
{
	[SerializeField]
	private GameObject projectile = null;

	[SerializeField]
	private GameObject world_shadow = null;

	[SerializeField]
	private int fire_count = 15;

    private void Awake()
    {
		this.ref_hero = RefHero.find(3);
        this.ref_skill = RefSkillList.get_skill(10101);

		world_shadow.SetActive(false);
	}

    public override void turn_on(bool no_cooltime)
    {
		base.turn_on(no_cooltime);

		Debug.Log("AS_CarpetBombing - turn_on");
		// Stopping first means a second cast restarts the volley instead of running two drop loops
		// at once.
		StopAllCoroutines();
		StartCoroutine(this.routine_action());

		this.world_shadow.SetActive(true);
	}

	public override void turn_off()
	{
		base.turn_off();

		this.StopAllCoroutines();

		this.world_shadow.SetActive(false);
	}

	public override void on_duration_finished()
	{
		base.on_duration_finished();
				
		this.world_shadow.SetActive(false);
	}

	private IEnumerator routine_action()
	{
		for (int i = 0; i < fire_count; ++i)
        {
            // Aim point used when there is no spawned target.
            Vector3 target_pos = new Vector3(0.0f, 0.0f, 65f);

            var target = CGameManager.Instance.spawn_manager.get_first_spawn;
			if(target != null)
			{
				// Aim moves back along z by the target's agent speed times 1. For example, speed 3
				// at z 40 gives z 37, which is then passed to clamp_target_point with 4.0.
				float distance = target.agent.speed * 1.0f;
				target_pos = target.transform.position - new Vector3(0.0f, 0.0f, distance);

				CCoreSettings.clamp_target_point(4.0f, ref target_pos);
			}
			// Each drop is scattered up to 2.5 units in x and z, so the default 15 drops spread
			// out instead of stacking.
			target_pos = target_pos + new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), 0.0f, UnityEngine.Random.Range(-2.5f, 2.5f));

			double hero_damage = CCoreManager.Instance.get_hero_data(3).character.damage;
            float skill_damage = this.ref_skill.damage;
            float buff_damage = CCoreManager.Instance.get_public_data().buff.damage;

            // Skill and buff values are fractions added to 1. Hero damage 100, skill 0.5 and buff
            // 0.2 give 100 × 1.5 × 1.2 = 180.
            double damage = hero_damage * (1.0f + skill_damage) * (1.0f + buff_damage);
            
			{
				Vector3 shoot_point = target_pos;
				// Spawns at height 80 over the aim point. The 1.25-second linear tween below
				// brings it down to y 0.
				shoot_point.y = 80f;

				GameObject obj = FastPoolManager.GetPool(RSC.Get(this.projectile.name), true).FastInstantiate(null);
				obj.transform.position = shoot_point;
				obj.transform.rotation = Quaternion.identity;
				obj.GetComponent<CProjectile>().initialize(new DamageInfo(damage, false, false, false, 0, 0, Vector3.zero), this.projectile.name);
				obj.transform.DOMoveY(0.0f, 1.25f)
					.SetEase(Ease.Linear)
					.OnComplete(() =>
					{
						// A landed object with no explosion method is ignored rather than raising
						// an error.
						obj.SendMessage("explosion", SendMessageOptions.DontRequireReceiver);
					});
			}

			float delay = 0.3f;
			yield return new WaitForSeconds(delay);
		}
    }
}
