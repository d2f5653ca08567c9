/*
 * Boost skill that shows a single barrier effect for its duration instead of one per hero. Awake
 * loads this skill's buff type and value from CCoreSettings and a hidden template parented to this
 * object. turn_on spawns an active copy and records it in cache_effect. on_duration_finished
 * destroys every recorded copy, so each cast's copy is removed when the duration ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 액티브 스킬 : 강력한 방벽
public class AS_StrengthBarrier : ActiveSkill
{
    GameObject effect = null;
    List<GameObject> cache_effect = null;

    void Awake()
    {
        //부스트 스킬이므로 이펙트는 이펙트 조종자 스크립트에서 조종

		this.ref_hero = RefHero.find(4);
        this.ref_skill = RefSkillList.get_skill(10203);

        this.buff_type = CCoreSettings.get_buff_type_by_skill_idx(10203);
		this.buff_value = CCoreSettings.get_buff_value_by_skill_idx(10203);

		this.effect = GameObject.Instantiate(Resources.Load("prefab/effect/ef_buff_door")) as GameObject;
		this.effect.transform.SetParent(this.transform);
		this.effect.SetActive(false);

		this.cache_effect = new List<GameObject>();
	}

	public override void turn_on(bool no_cooltime)
	{
		base.turn_on(no_cooltime);

		Debug.Log("AS_StrengthBarrier - turn_on");
		StartCoroutine(this.routine_action());
	}

	public override void on_duration_finished()
	{
		base.on_duration_finished();

		this.StartCoroutine(routine_clear());
	}

	private IEnumerator routine_action()
	{
		// No parent is given, so the copy is a root object at the template's world position and is
		// not tied to any hero.
		GameObject buff = GameObject.Instantiate(this.effect);
		buff.SetActive(true);

		this.cache_effect.Add(buff);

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
}
