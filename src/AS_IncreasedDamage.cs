/*
 * Boost skill that places a buff effect at the foot point of each hero with a character while it
 * is active. Awake stores this skill's buff type and value from CCoreSettings and a hidden
 * template parented to this object. turn_on spawns and records the copies, and
 * on_duration_finished destroys every recorded copy. refresh_skill_effect clears the copies and
 * spawns them again for whichever heroes are present at that moment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 액티브 스킬 : 전투태세
public class AS_IncreasedDamage : ActiveSkill
{

    GameObject effect = null;
    List<GameObject> cache_effect = null;

    void Awake()
    {
		//부스트 스킬이므로 이펙트는 이펙트 조종자 스크립트에서 조종

		this.ref_hero = RefHero.find(9);
        this.ref_skill = RefSkillList.get_skill(10206);

        this.buff_type = CCoreSettings.get_buff_type_by_skill_idx(10206);
		this.buff_value = CCoreSettings.get_buff_value_by_skill_idx(10206);

		this.effect = GameObject.Instantiate(Resources.Load("prefab/effect/ef_buff_power_re")) as GameObject;
		this.effect.transform.SetParent(this.transform);
		this.effect.SetActive(false);

		this.cache_effect = new List<GameObject>();
	}

	public override void turn_on(bool no_cooltime)
    {
		base.turn_on(no_cooltime);

		Debug.Log("AS_IncreasedDamage - turn_on");
		StartCoroutine(routine_action());
	}

	public override void on_duration_finished()
	{
		base.on_duration_finished();

		StartCoroutine(routine_clear());
	}

	private IEnumerator routine_action()
    {
		foreach(CHeroManager.CCharacterInfo hero in CGameManager.Instance.hero_manager.characters)
		{
			// Null slots and heroes without a character get no effect and are not recorded.
			if (hero == null)
				continue;
			if (hero.character == null)
				continue;

			GameObject obj = GameObject.Instantiate(this.effect);
			obj.transform.SetParent(hero.character.foot_point);
			// The template's world position, fixed when it was made, is reused as a local offset
			// under each foot point.
			obj.transform.localPosition = this.effect.transform.position;
			obj.SetActive(true);
			this.cache_effect.Add(obj);
		}

		yield return null;
    }

	private IEnumerator routine_clear()
	{
		foreach(var item in this.cache_effect)
		{
			GameObject.Destroy(item);
		}
		this.cache_effect.Clear();

		yield return null;
	}
	public override void refresh_skill_effect()
	{
		// Clearing runs fully before spawning, because each coroutine finishes its loop before
		// yielding. Without that order the new copies would be destroyed too.
		StartCoroutine(routine_clear());
		StartCoroutine(routine_action());
	}
}
