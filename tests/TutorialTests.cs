/*
 * Tests tutorial step components with no server: the constructor creates a fresh local user for
 * every test. Each test adds steps and changes the user's stage, items, heroes, gold, mana or
 * points, then calls show or complete. It checks the step's private pointer for visibility and
 * panel depth, whether the component stays enabled, and whether completion reached the saved user.
 */
using GameServer.Models.userdata;
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	static User user { get { return CDataManager.Instance.user; } }

	static T add<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	static CTutorialPointer pointer(Component step)
	{
		return get_field<CTutorialPointer>(step, "pointer");
	}

	static int depth(Component step)
	{
		return pointer(step).GetComponent<UIPanel>().depth;
	}

	/// <summary>
	/// Reads the completion back from the "user" pref, so it checks that the state was saved, not
	/// just held in memory.
	/// </summary>
	static bool saved(TutorialState.TYPE type)
	{
		return JsonFx.Json.JsonReader.Deserialize<User>(PlayerPrefs.GetString("user")).tutorial_state.is_completed(type);
	}

	public TutorialTests()
	{
		CDataManager.Instance.create_user_by_local_data();
	}

	[Fact]
	public void attack_shows_the_finger_until_the_stage_passes_1_then_stays_done_after_a_reload()
	{
		CTutorialAttack attack = add<CTutorialAttack>();
		Assert.True(pointer(attack).is_visible());
		Assert.True(pointer(attack).transform.Find("contents").gameObject.activeSelf);
		Assert.False(pointer(attack).transform.Find("arrow").gameObject.activeSelf);
		// The attack finger shows its contents without the arrow, at panel depth 2.
		Assert.Equal(2, depth(attack));

		// Stays active through 3 frames while the stage is still 1.
		Host.step(3);
		Assert.True(attack.enabled);
		user.stage_progress.stage = 2;
		Host.step();
		Assert.False(pointer(attack).is_visible());
		Assert.False(attack.enabled);
		Assert.True(saved(TutorialState.TYPE.att));

		// Reloading local data keeps the saved completion, so a new attack step stays hidden.
		CDataManager.Instance.create_user_by_local_data();
		Assert.False(pointer(add<CTutorialAttack>()).is_visible());
	}

	[Fact]
	public void skill_attack_waits_for_the_attack_step_and_mana_and_completes_on_a_skill_use()
	{
		add<CTutorialAttack>();
		CTutorialSkillAttack skill = add<CTutorialSkillAttack>();
		CGameManager.Instance.skill_manager.mana = 100;
		skill.show(10101);
		// Even with mana 100, the skill step waits until the attack step is done.
		Assert.False(pointer(skill).is_visible());

		user.stage_progress.wave = 2;
		Host.step();
		Assert.True(saved(TutorialState.TYPE.att));
		CGameManager.Instance.skill_manager.mana = 29;
		skill.show(10101);
		Assert.False(pointer(skill).is_visible());
		// 29 mana is not enough and 30 is.
		CGameManager.Instance.skill_manager.mana = 30;
		skill.show(10101);
		Assert.True(pointer(skill).is_visible());
		Assert.Equal(2, depth(skill));

		CGameEventNotifier.Instance.on_use_skill();
		Assert.False(pointer(skill).is_visible());
		Assert.False(skill.enabled);
		Assert.True(saved(TutorialState.TYPE.skill_use));
	}

	[Fact]
	public void a_destroyed_skill_attack_step_no_longer_hears_a_skill_use()
	{
		// A destroyed step must stop listening, so a later skill use completes nothing.
		Object.Destroy(add<CTutorialSkillAttack>().gameObject);
		Host.step();
		CGameEventNotifier.Instance.on_use_skill();
		Assert.False(user.tutorial_state.is_completed(TutorialState.TYPE.skill_use));
	}

	[Fact]
	public void repair_points_at_a_broken_item_then_equip_at_an_item_for_an_owned_hero()
	{
		CTutorialRepair repair = add<CTutorialRepair>();
		CTutorialEquip equip = add<CTutorialEquip>();
		repair.show();
		Assert.False(pointer(repair).is_visible());

		user.items.add(new Item() { idx = 1, ref_item_idx = 1001, state = Item.ITEM_STATE.BROKEN });
		user.items.add(new Item() { idx = 2, ref_item_idx = 1002 });
		repair.show();
		Assert.True(pointer(repair).is_visible());
		Assert.Equal(25, depth(repair));
		// While the repair pointer shows, the equip step stays hidden and disables itself.
		equip.show(EQUIP_GROUP.Ammo, 1);
		Assert.False(pointer(equip).is_visible());
		Assert.False(equip.enabled);

		repair.complete();
		Assert.False(pointer(repair).is_visible());
		Assert.True(saved(TutorialState.TYPE.repair));
		equip = add<CTutorialEquip>();
		equip.show();
		equip.show(EQUIP_GROUP.Weapon, 1);
		// With no hero 1 owned, equip stays hidden for both the plain and the item-group show.
		Assert.False(pointer(equip).is_visible());

		user.heroes.Add(new Character() { ref_char_idx = 1, level = 1 });
		equip.show();
		Assert.True(pointer(equip).is_visible());
		Assert.Equal(15, depth(equip));
		equip.show(EQUIP_GROUP.Ammo, 1);
		// The general equip pointer uses depth 15, and pointing at an ammo item uses 9.
		Assert.Equal(9, depth(equip));
		equip.complete();
		Assert.False(pointer(equip).is_visible());
		Assert.True(saved(TutorialState.TYPE.equip));
	}

	[Fact]
	public void disassemble_needs_a_broken_item_of_rarity_1()
	{
		CTutorialDisassemble disassemble = add<CTutorialDisassemble>();
		user.items.add(new Item() { idx = 1, ref_item_idx = 2001, state = Item.ITEM_STATE.BROKEN });
		user.items.add(new Item() { idx = 2, ref_item_idx = 1001 });
		// Equip is marked done first, so only the items decide whether disassemble shows.
		user.tutorial_state.complete(TutorialState.TYPE.equip);
		disassemble.show();
		Assert.False(pointer(disassemble).is_visible());

		// The broken item 2001 was not enough, but adding broken item 2002 shows the step.
		user.items.add(new Item() { idx = 3, ref_item_idx = 2002, state = Item.ITEM_STATE.BROKEN });
		disassemble.show();
		Assert.True(pointer(disassemble).is_visible());
		Assert.Equal(25, depth(disassemble));
		disassemble.complete();
		Assert.False(pointer(disassemble).is_visible());
		Assert.True(saved(TutorialState.TYPE.disassemble));
	}

	[Fact]
	public void hire_shows_when_hero_2_is_affordable_and_ends_when_owned_then_skill_info_needs_10_points()
	{
		CTutorialHire hire = add<CTutorialHire>();
		CTutorialSkillInfo info = add<CTutorialSkillInfo>();
		user.account.skill_point = 10;
		user.gold = 99;
		hire.show();
		info.show();
		Assert.False(hire.is_visible());
		Assert.False(pointer(info).is_visible());
		// With 99 gold neither step shows, and the skill info step disables itself even with 10
		// points.
		Assert.False(info.enabled);

		user.gold = 100;
		hire.show();
		Assert.True(hire.is_visible());
		Host.step();
		Assert.True(hire.enabled);
		// Owning hero 2 ends the hire step on the next frame and saves it.
		user.heroes.Add(new Character() { ref_char_idx = 2, level = 1 });
		Host.step();
		Assert.False(hire.is_visible());
		Assert.False(hire.enabled);
		Assert.True(saved(TutorialState.TYPE.hire));

		user.account.skill_point = 9;
		info.show();
		Assert.False(pointer(info).is_visible());
		user.account.skill_point = 10;
		info.show();
		Assert.True(pointer(info).is_visible());
	}

	[Fact]
	public void team_shows_from_the_fourth_hero()
	{
		CTutorialTeam team = add<CTutorialTeam>();
		for (int i = 1; i <= 3; i++)
			user.heroes.Add(new Character() { ref_char_idx = i, level = 1 });
		team.show();
		Assert.False(pointer(team).is_visible());
		// Three heroes are not enough; the step stays enabled and waits for a fourth.
		Assert.True(team.enabled);

		user.heroes.Add(new Character() { ref_char_idx = 4, level = 1 });
		team.show();
		Assert.True(pointer(team).is_visible());
		team.complete();
		Assert.False(pointer(team).is_visible());
		Assert.True(saved(TutorialState.TYPE.team));
	}

	[Fact]
	public void upgrade_shows_at_once_and_common_completes_a_step_only_once()
	{
		CTutorialUpgrade upgrade = add<CTutorialUpgrade>();
		upgrade.show();
		Assert.True(upgrade.is_visible());
		upgrade.complete();

		CTutorialCommon common = add<CTutorialCommon>();
		common.show();
		Assert.Equal(25, depth(common));
		// upgrade was already completed above, so completing it again leaves the pointer shown. A
		// type not yet done hides it, disables the step and saves.
		common.complete(TutorialState.TYPE.upgrade);
		Assert.True(pointer(common).is_visible());
		Assert.True(common.enabled);
		common.complete(TutorialState.TYPE.survival);
		Assert.False(pointer(common).is_visible());
		Assert.False(common.enabled);
		Assert.True(saved(TutorialState.TYPE.survival));
	}
}
