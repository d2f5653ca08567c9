/*
 * Boost skill that shows a buff effect only under heroes controlled automatically. Awake loads
 * this skill's buff type and value from CCoreSettings and a hidden template parented to this
 * object. turn_on spawns a copy at each matching hero's foot point and records it in cache_effect.
 * on_duration_finished destroys the recorded copies, and refresh_skill_effect destroys them and
 * spawns them again for the current heroes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 액티브 스킬 : 이판사판
public class AS_IncreasedNPCAttackSpeed : ActiveSkill
{
    GameObject effect = null;
    List<GameObject> cache_effect = null;

    void Awake()
    {
        //부스트 스킬이므로 이펙트는 이펙트 조종자 스크립트에서 조종

        this.ref_hero = RefHero.find(8);
        this.ref_skill = RefSkillList.get_skill(10202);

        this.buff_type = CCoreSettings.get_buff_type_by_skill_idx(10202);
		this.buff_value = CCoreSettings.get_buff_value_by_skill_idx(10202);

		this.effect = GameObject.Instantiate(Resources.Load("prefab/effect/ef_buff_speed_re_remove")) as GameObject;
		this.effect.transform.SetParent(this.transform);
		this.effect.SetActive(false);

		this.cache_effect = new List<GameObject>();
	}

	public override void turn_on(bool no_cooltime)
	{
		base.turn_on(no_cooltime);

		Debug.Log("AS_IncreasedNPCAttackSpeed - turn_on");
	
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
			if (hero == null)
				continue;
			if (hero.character == null)
				continue;
			// Characters whose input_type is anything other than Automatic get no effect. The buff
			// marker appears only on those automatically controlled.
			if (hero.character.input_type != CharacterInputType.Automatic)
				continue;

			GameObject obj = GameObject.Instantiate(this.effect);
			obj.transform.SetParent(hero.character.foot_point);
			// The template's world position from when it was made serves as the local offset below
			// each foot point.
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
		// routine_clear finishes emptying the list before routine_action starts adding. So after a
		// refresh, cache_effect holds exactly the copies for the characters that currently match.
		StartCoroutine(routine_clear());
		StartCoroutine(routine_action());
	}
}
