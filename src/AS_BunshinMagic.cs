/*
 * Active skill that puts a second, automatically controlled copy of hero 5 next to that hero for
 * the skill's duration. Awake loads the clone prefab once as a hidden template. turn_on runs
 * routine_action, which copies the template, places the copy beside the hero, gives it the hero's
 * equipment and records it in cache_effect. on_duration_finished runs routine_clear, which
 * destroys every recorded copy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// 액티브 스킬 : 분신술
public class AS_BunshinMagic : ActiveSkill
{
    /// <summary>
    /// Hidden template made once in Awake, so each cast copies it instead of loading the prefab
    /// again.
    /// </summary>
    private GameObject effect = null;
	/// <summary>
	/// Clones made by routine_action that routine_clear has not destroyed yet.
	/// </summary>
	private List<GameObject> cache_effect = null;

    private void Awake()
    {
		//액티브 스킬은 턴온 이펙트 애니메이션 없음.

        this.ref_hero = RefHero.find(5);
        this.ref_skill = RefSkillList.get_skill(10102);

        this.effect = GameObject.Instantiate(Resources.Load("prefab/hero/hero_5_shadow") as GameObject);
        this.effect.SetActive(false);

        this.cache_effect = new List<GameObject>();
    }

    public override void turn_on(bool no_cooltime)
    {
        base.turn_on(no_cooltime);

        Debug.Log("AS_BunshinMagic");

        this.StartCoroutine(routine_action());
    }

    public override void on_duration_finished()
    {
        base.on_duration_finished();

        this.StartCoroutine(routine_clear());
    }

    private IEnumerator routine_action()
    {
        CCharacter target = CGameManager.Instance.hero_manager.get_hero_info(5).character;

        GameObject obj = GameObject.Instantiate(this.effect);
        CCharacter cClone = obj.GetComponent<CCharacter>();

        cClone.transform.parent = target.transform.parent;
        // The offset is relative to the hero's parent, not the hero. The clone sits one unit along
        // that parent's x axis.
        cClone.transform.localPosition = new Vector3(1f, 0f, 0f);
        cClone.gameObject.SetActive(true);

		this.cache_effect.Add(cClone.gameObject);

		cClone.initialize(CTableManager.Instance.hero[5]);


        // The clone takes the weapon, ammo and accessory indices the hero has mounted at cast
        // time. Later equipment changes are not copied.
        int weapon_idx = target.mount_info.weapon_idx;
        int ammo_idx = target.mount_info.ammo_idx;
        int accessory_idx = target.mount_info.accessory_idx;

        cClone.refresh_equip_items(weapon_idx, ammo_idx, accessory_idx);

        cClone.input_type = CharacterInputType.Automatic;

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
