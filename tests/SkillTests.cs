using System.Collections.Generic;
using GameServer.Models.userdata;
using UnityEngine;
using Xunit;

public class SkillTests : ServerTest
{
	// Where and when each shell explodes.
	class Landing : MonoBehaviour
	{
		/// <summary>
		/// Static, so every spawned shell writes to one list. The test clears it before use because
		/// it outlives each test.
		/// </summary>
		public static List<(Vector3 at, float time)> all = new List<(Vector3, float)>();
		/// <summary>
		/// Records where this shell is and the clock at the moment it runs.
		/// </summary>
		void explosion() { all.Add((this.transform.position, Time.time)); }
	}

	// A new user with these level 2 heroes (0: empty slot) in its active preset, spawned.
	void start(params int[] heroes)
	{
		this.start_as_new_user();
		User user = CDataManager.Instance.user;
		foreach (int idx in heroes)
		{
			// A 0 adds no hero but still takes a preset slot: start(1, 0, 8) gives the preset [1,
			// 0, 8] and two heroes.
			if (idx > 0) user.heroes.Add(new Character { ref_char_idx = idx, level = 2 });
			user.team_presets[0].heroes.Add(idx);
		}
		CGameManager.Instance.hero_manager.spawn_all();
	}

	static CZombie zombie(float x, float z)
	{
		CZombie monster = new GameObject("zombie").AddComponent<CZombie>();
		monster.transform.position = new Vector3(x, 0f, z);
		monster.hp = 100000;
		return monster;
	}

	static T skill<T>(params object[] fields) where T : ActiveSkill
	{
		GameObject go = new GameObject("skill");
		// The object stays inactive while fields are set, so the component is only activated after
		// its fields hold the given values. The arguments alternate name then value.
		go.SetActive(false);
		T component = go.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
			set_field(component, (string)fields[i], fields[i + 1]);
		go.SetActive(true);
		return component;
	}

	static GameObject prefab(string name) { return Resources.Load("prefab/projectile/" + name) as GameObject; }

	[Fact]
	public void carpet_bombing_drops_15_buffed_shells_near_the_first_zombie_until_turned_off()
	{
		start(3, 9);
		CZombie[] zombies = { zombie(6f, 20f), zombie(4f, 16.5f), zombie(-20f, 0f) };
		// Turns on the damage buff, which supplies the (1 + 0.5 buff) factor in the shell damage
		// check.
		skill<AS_IncreasedDamage>().turn_on(false);
		Landing.all.Clear();
		// Adding Landing to the prefab itself makes every shell made from it record its landing.
		prefab("carpet_bombing_shell").AddComponent<Landing>();
		GameObject shadow = new GameObject("shadow");
		var bombing = skill<AS_CarpetBombing>("projectile", prefab("carpet_bombing_shell"), "world_shadow", shadow);

		float start_time = Time.time;
		bombing.turn_on(false);
		Assert.True(shadow.activeSelf);
		Host.run_for(5.7f);

		// Aim: 1 s of the first zombie's travel (3.5) ahead, x clamped to 4, scattered by 2.5.
		Assert.Equal(15, Landing.all.Count);
		// The first shell lands 1.25 s after turn_on, then one every 0.3 s. Fifteen shells end at
		// 1.25 + 14 x 0.3 = 5.45 s, inside the 5.7 s run.
		Assert.Equal(1.25, Landing.all[0].time - start_time, 0.03);
		for (int i = 0; i < 15; ++i)
		{
			Vector3 p = Landing.all[i].at;
			// The aim point is x 4 and z 20 - 3.5 = 16.5. A scatter of 2.5 gives x 1.5 to 6.5 and
			// z 14 to 19, at ground height.
			Assert.True(p.y == 0f && p.x >= 1.5f && p.x <= 6.5f && p.z >= 14f && p.z <= 19f);
			if (i > 0) Assert.Equal(0.3, Landing.all[i].time - Landing.all[i - 1].time, 0.03);
		}
		// Hero 3 at level 2: 60 x (1 + 0.5 skill) x (1 + 0.5 buff) per shell within 3.
		foreach (CZombie z in zombies)
			Assert.Equal(100000 - 135.0 * Landing.all.FindAll(l => Vector3.Distance(l.at, z.transform.position) <= 3f).Count, z.hp, 3);
		Assert.False(shadow.activeSelf);

		// Turned off after two shells: the volley and shadow stop, falling shells still land.
		bombing.turn_on(true);
		Host.run_for(0.5f);
		bombing.turn_off();
		Assert.False(shadow.activeSelf);
		Host.run_for(5f);
		// 15 from the first volley plus the 2 dropped before turn_off.
		Assert.Equal(17, Landing.all.Count);
	}

	[Fact]
	public void missile_bombing_knocks_down_and_hurts_every_zombie_once_after_1_5_s_unless_off()
	{
		start(7);
		// The zombie at (-30, 50) is far from the first one, yet it is hit too: the bomb reaches
		// every zombie regardless of distance.
		CZombie[] zombies = { zombie(0f, 10f), zombie(-30f, 50f) };
		GameObject shadow = new GameObject("shadow");
		var missile = skill<AS_MissileBombing>("bomb_object", prefab("missile_bombing_bomb"), "bomb_shadow_effect", shadow);

		missile.turn_on(false);
		Assert.True(shadow.activeSelf);
		Host.run_for(1.4f);
		Assert.All(zombies, z => Assert.Equal(100000, z.hp));
		// Hero 7 at level 2: 300 x (1 + 3 skill).
		Host.run_for(0.2f);
		Assert.All(zombies, z => Assert.True(z.hp == 100000 - 1200 && z.agent.speed == 0f));
		Host.run_for(2f);
		Assert.False(shadow.activeSelf);

		missile.turn_on(true);
		Host.run_for(1f);
		missile.turn_off();
		Assert.False(shadow.activeSelf);
		Host.run_for(2f);
		// Turning off 1 s into the second run cancels the pending bomb, so hp stays at the single
		// 1200 hit.
		Assert.All(zombies, z => Assert.Equal(100000 - 1200, z.hp));
	}

	[Fact]
	public void shadow_clones_of_hero_5_stand_beside_it_with_its_gear_on_automatic_till_the_end()
	{
		start(5, 1);
		CCharacter hero = CGameManager.Instance.hero_manager.get_hero_info(5).character;
		// Gives hero 5 gear, so the clones' mount_info can be compared with it.
		hero.refresh_equip_items(5001, 5002, 5003);
		var bunshin = skill<AS_BunshinMagic>();

		bunshin.turn_on(false);
		Host.run_for(1f);
		bunshin.turn_on(true);
		// The clones are read from the skill's private cache_effect list.
		var clones = get_field<List<GameObject>>(bunshin, "cache_effect").ToArray();
		Assert.Equal(2, clones.Length);
		foreach (CCharacter c in System.Array.ConvertAll(clones, o => o.GetComponent<CCharacter>()))
			Assert.True(c.gameObject.activeInHierarchy && c.ref_hero.idx == 5 && c.mount_info.Equals(hero.mount_info)
				&& c.input_type == CharacterInputType.Automatic && c.transform.position.Equals(new Vector3(1f, 0f, 0f)));

		// The second turn_on restarted the 15 s duration.
		Host.run_for(14.5f);
		Assert.All(clones, c => Assert.False(c == null));
		Host.run_for(1f);
		// Had the first turn_on's timer kept running, the clones would be gone 14 s after the
		// second call, before the 14.5 s check.
		Assert.All(clones, c => Assert.True(c == null));
	}

	static List<int> effects()
	{
		// Counts effect children under each spawned hero's foot point, skipping empty preset
		// slots, in the order of the characters list.
		return CGameManager.Instance.hero_manager.characters.FindAll(h => h.character != null).ConvertAll(h => h.character.foot_point.childCount);
	}

	[Fact]
	public void buff_skills_show_effects_and_count_for_their_duration_and_follow_a_team_change()
	{
		start(1, 0, 8);
		CHeroManager heroes = CGameManager.Instance.hero_manager;
		// Only hero 8 is automatic, so the NPC attack speed row expects its effect on hero 8 alone
		// ([0, 1]).
		heroes.get_hero_info(8).character.input_type = CharacterInputType.Automatic;
		// Barrier: one effect, on no hero.
		var cases = new (ActiveSkill skill, string buff, float value, int[] effects, int count)[]
		{
			(skill<AS_IncreasedReloadSpeed>(), "reload_speed", 0.5f, new[] { 1, 1 }, 2),
			(skill<AS_IncreasedNPCAttackSpeed>(), "npc_attack_speed", 0.5f, new[] { 0, 1 }, 1),
			(skill<AS_IncreasedCriticalChance>(), "critical_chance", 0.2f, new[] { 1, 1 }, 2),
			(skill<AS_IncreasedGoldChance>(), "gold_chance", 0.3f, new[] { 1, 1 }, 2),
			(skill<AS_IncreasedDamage>(), "damage", 0.5f, new[] { 1, 1 }, 2),
			(skill<AS_StrengthBarrier>(), "barrier", 0.3f, new[] { 0, 0 }, 1),
		};
		// The cases run one after another. Each buff must reset to 0 and destroy its effects after
		// its duration before the next one starts.
		foreach (var c in cases)
		{
			c.skill.turn_on(false);
			Assert.Equal(c.value, get_field<float>(CCoreManager.Instance.get_public_data().buff, c.buff));
			Assert.Equal(c.effects, effects());
			var made = get_field<List<GameObject>>(c.skill, "cache_effect").ToArray();
			Assert.All(made, o => Assert.True(o.activeInHierarchy));
			Assert.Equal(c.count, made.Length);
			Host.run_for(c.skill.ref_skill.duration + 0.1f);
			Assert.Equal(0f, get_field<float>(CCoreManager.Instance.get_public_data().buff, c.buff));
			Assert.All(made, o => Assert.True(o == null));
		}

		// A team change moves the effects of the skills on to the new heroes (twice: no doubles).
		cases[1].skill.turn_on(false);
		cases[4].skill.turn_on(false);
		CDataManager.Instance.user.team_presets[0].heroes = new List<int> { 9, 2 };
		heroes.spawn_all();
		heroes.get_hero_info(2).character.input_type = CharacterInputType.Automatic;
		// In the new team, hero 9 should carry only the damage effect and hero 2 (automatic) both,
		// giving [1, 2]. The second refresh must not add copies.
		for (int i = 0; i < 2; ++i)
			CGameManager.Instance.skill_manager.refresh_active_buff_skill_effect();
		Host.step();
		Assert.Equal(new[] { 1, 2 }, effects());
	}
}
