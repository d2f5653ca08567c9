/*
 * Active skill that, after a 1.5-second delay, spawns a pooled bomb effect at the world origin,
 * then knocks down and damages every monster the spawn manager returns. turn_on restarts the
 * routine and shows bomb_shadow_effect during the wait. turn_off cancels a strike that has not
 * happened yet and hides the shadow, while on_duration_finished only hides it. Damage is hero
 * damage × (1 + skill damage) × (1 + public buff damage).
 */
using UnityEngine;
using System.Collections;

// 액티브 스킬 : 미사일 폭격
public class AS_MissileBombing : ActiveSkill
{
    [SerializeField]
    private GameObject bomb_object = null;

    [SerializeField]
    private GameObject bomb_shadow_effect = null;

	/// <summary>
	/// Seconds between casting and the strike. Calling turn_off inside this window stops the
	/// coroutine, so no damage is dealt.
	/// </summary>
	private float delay = 1.5f;

    private void Awake()
    {
		this.ref_hero = RefHero.find(7);
        this.ref_skill = RefSkillList.get_skill(10103);

		this.bomb_shadow_effect.SetActive(false);
	}

	public override void turn_on(bool no_cooltime)
    {
		base.turn_on(no_cooltime);

		Debug.Log("AS_MissileBombing - turn_on");
		// Stopping first keeps a recast from queuing two strikes.
		StopAllCoroutines();
		StartCoroutine(this.routine_action());

		this.bomb_shadow_effect.SetActive(true);
	}

	public override void turn_off()
	{
		base.turn_off();

		this.StopAllCoroutines();

		this.bomb_shadow_effect.SetActive(false);
	}

	public override void on_duration_finished()
	{
		base.on_duration_finished();
		
		this.bomb_shadow_effect.SetActive(false);
	}
	
	private IEnumerator routine_action()
    {
		yield return new WaitForSeconds(this.delay);

		GameObject effect = FastPoolManager.GetPool(RSC.Get(this.bomb_object.name), true).FastInstantiate(null);
		effect.transform.position = Vector3.zero;
		effect.transform.rotation = Quaternion.identity;

        double hero_damage = CCoreManager.Instance.get_hero_data(7).character.damage;
        float skill_damage = this.ref_skill.damage;
        float buff_damage = CCoreManager.Instance.get_public_data().buff.damage;

        // For example, hero damage 200 with skill 1.0 and buff 0.1 gives 200 × 2 × 1.1 = 440 to
        // each monster.
        double damage = hero_damage * (1.0f + skill_damage) * (1.0f + buff_damage);
		

		//유닛 넉다운
		foreach (CZombie monster in CGameManager.Instance.spawn_manager.get_monster_all())
        {
            // Each monster returned is knocked down and then hit once with the full damage. There
            // is no distance check.
            monster.on_knockdown();
            monster.on_damage(new DamageInfo(damage, false, false, false, 0, 0, Vector3.zero));
        }

		yield return null;
    }
}
