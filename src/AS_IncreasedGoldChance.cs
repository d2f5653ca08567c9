/*
 * Boost skill that shows a buff effect under each hero with a character for the skill's duration.
 * Awake fills the base buff_type and buff_value from CCoreSettings for this skill and keeps a
 * hidden template under this object. turn_on adds one copy per eligible hero to cache_effect, and
 * on_duration_finished destroys them all. refresh_skill_effect tears down the current copies and
 * rebuilds them from the hero list as it stands.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 액티브 스킬 : 황금알
public class AS_IncreasedGoldChance : ActiveSkill
{
    GameObject effect = null;
    List<GameObject> cache_effect = null;

    void Awake()
    {
		//부스트 스킬이므로 이펙트는 이펙트 조종자 스크립트에서 조종
		
		this.ref_hero = RefHero.find(2);
        this.ref_skill = RefSkillList.get_skill(10205);

        this.buff_type = CCoreSettings.get_buff_type_by_skill_idx(10205);
		this.buff_value = CCoreSettings.get_buff_value_by_skill_idx(10205);

		this.effect = GameObject.Instantiate(Resources.Load("prefab/effect/ef_buff_gold_re")) as GameObject;
		this.effect.transform.SetParent(this.transform);
		this.effect.SetActive(false);

		this.cache_effect = new List<GameObject>();
	}

	public override void turn_on(bool no_cooltime)
	{
		base.turn_on(no_cooltime);

		Debug.Log("AS_IncreasedGoldChance - turn_on");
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
			// A slot must exist and hold a character, because the copy is parented to that
			// character's foot_point.
			if (hero == null)
				continue;
			if (hero.character == null)
				continue;

			GameObject obj = GameObject.Instantiate(this.effect);
			obj.transform.SetParent(hero.character.foot_point);
			// Each copy's local offset is the template's world position, so all heroes get the
			// same offset from their feet.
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
		// routine_clear empties cache_effect before routine_action adds to it, since both run
		// their loops at once when started. Reversing the order would destroy the fresh copies.
		StartCoroutine(routine_clear());
		StartCoroutine(routine_action());
	}
}
