/*
 * Drives game events through the CGameEventNotifier singleton, then checks the achievement state
 * on CDataManager's user and the save requests that the ServerTest server records. The server's
 * received_uris and received_bodies are read under a lock on received_uris, since requests arrive
 * while Host advances frames. start() empties both after start_as_new_user, so only a test's own
 * saves count. received pairs each uri with its body written as compact JSON, and saved builds the
 * exact string a fresh achievement's save should produce, so most assertions are plain string
 * matches.
 */
using System.Collections.Generic;
using System.Linq;
using GameServer.Models.Account;
using GameServer.Models.userdata;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class AchievementTests : ServerTest
{
	CGameEventNotifier events { get { return CGameEventNotifier.Instance; } }
	CAchievementManager manager { get { return CDataManager.Instance.user.account.achievement_manager; } }
	User user { get { return CDataManager.Instance.user; } }

	void start()
	{
		this.start_as_new_user();
		lock (this.server.received_uris) { this.server.received_uris.Clear(); this.server.received_bodies.Clear(); }
	}

	// Waits for `count` requests and a moment longer for any further one; gives them as "uri{body}".
	List<string> received(int count)
	{
		System.Func<int> n = () => { lock (this.server.received_uris) return this.server.received_uris.Count; };
		// The first wait needs the expected number of requests. The second allows up to 0.3 more
		// for surplus requests, so the exact count assertions also catch extras. With count 0 the
		// first wait passes at once, and the second only looks for any request at all.
		Host.run_until(() => n() >= count);
		Host.run_until(() => n() > count, 0.3f);
		lock (this.server.received_uris)
			return this.server.received_uris.Zip(this.server.received_bodies, (uri, body) => uri + body.ToString(Formatting.None)).ToList();
	}

	/// <summary>
	/// For group 2 and progress 12 this yields save_achievements followed by JSON with group_id 2,
	/// progress 12, reward_tier 0 and next_reward_tier 1, the form expected of an achievement with
	/// no tier claimed.
	/// </summary>
	static string saved(int group, long progress)
	{
		return "save_achievements{\"group_id\":" + group + ",\"progress\":" + progress + ",\"reward_tier\":0,\"next_reward_tier\":1}";
	}

	[Fact]
	public void game_events_move_their_achievements_and_save_them()
	{
		this.start();
		Assert.Equal(11, this.manager.achievements.Count);
		// A level-12 hero makes the level-up event report 12, matching saved(2, 12) below.
		this.user.heroes.Add(new Character() { ref_char_idx = 1, level = 12 });

		this.events.on_hero_levelup();
		this.events.on_boss_killed();
		this.events.on_use_skill();
		this.events.on_join_expedition();
		this.events.on_collect_item();
		this.events.on_upgrade_item();
		this.events.on_get_supply_box();
		this.events.on_tap();
		this.events.on_tap();

		List<string> saves = this.received(7);
		Assert.Equal(7, saves.Count);	// taps only count up until a stage is reached
		Assert.Contains(saved(2, 12), saves);
		foreach (int group in new[] { 3, 5, 6, 8, 9, 10 })
			Assert.Contains(saved(group, 1), saves);
		Assert.Equal(2, this.manager.find(RefAchievement.Type.TAPS).progress);
		Assert.Equal(3, this.manager.get_remain_reward_count());	// hero level 10, one expedition, one supply box
		Assert.True(this.manager.is_achieved(RefAchievement.Type.SUPPLY_BOX, 1));
		Assert.False(this.manager.is_achieved(RefAchievement.Type.KILL_BOSSES, 2));
	}

	[Fact]
	public void update_fills_missing_groups_and_sorts_rewards_first_unfinished_before_finished_nearest_goal_then_group()
	{
		User user = new User();
		user.account.achievements = new List<Achievement>() {
			new Achievement() { group_id = 6, progress = 50, reward_tier = 4, next_reward_tier = 4 },	// every tier reached and claimed
			new Achievement() { group_id = 3, progress = 4, next_reward_tier = 1 },	// 1 of 5 left
			new Achievement() { group_id = 11, progress = 900, next_reward_tier = 1 },	// 100 of 1000 left
			new Achievement() { group_id = 5, progress = 10, next_reward_tier = 1 },	// first reward waiting
		};

		// Expected order: 5 has a reward waiting. 11, with a tenth of its goal left, comes ahead
		// of 3, with a fifth left. The seven filled-in groups follow by id, and 6, finished and
		// claimed, is last.
		CMirotraApiManager.Instance.update_user(user);

		Assert.Equal(new[] { 5, 11, 3, 1, 2, 4, 7, 8, 9, 10, 6 }, this.manager.achievements.Select(a => a.group_id));
	}

	[Fact]
	public void reaching_a_stage_saves_score_progress_wall_and_taps_and_hands_items_and_analytics_on()
	{
		this.start();
		CUnityServiceManager.Instance.initialize(UNITY_SERVICE.ANALYTICS);
		Analytics.events.Clear();
		this.server.stage_clear_items = JArray.Parse("[{\"idx\":9,\"ref_item_idx\":1}]");
		this.user.gold = 999;
		int tickets = 0, counts = 0;
		this.events.on_refresh_survival_ticket += () => tickets++;
		this.events.on_refresh_achievement_count += () => counts++;
		this.events.on_tap();

		// Reaching stage 50 is expected to record 49, the stage just cleared, both as score and as
		// group 1 progress. The earlier tap is saved as group 4 at 1.
		this.events.on_reach_stage(50);

		List<string> saves = this.received(5);
		Assert.Equal(5, saves.Count);	// no tournament score; gold below its first goal stays local
		Assert.Contains(saved(1, 49), saves);
		Assert.Contains(saved(4, 1), saves);
		Assert.Contains(saves, s => s.StartsWith("save_score{") && s.EndsWith(",\"score\":49}"));
		Assert.Contains(saves, s => s.StartsWith("save_stage_progress{"));
		Assert.Contains(saves, s => s.StartsWith("save_wall{"));
		Assert.True(Host.run_until(() => this.user.items.Count == 1));
		Assert.Equal(9, this.user.items[0].idx);
		Assert.Equal(new[] { "CustomEvent:stage_clear:{\"stage\":49}" }, Analytics.events);
		Assert.Equal(0, tickets);
		Assert.Equal(1, counts);
	}

	[Fact]
	public void in_an_expedition_from_stage_50_the_tournament_score_and_gold_are_saved_and_tickets_refresh()
	{
		this.start();
		this.user.account.expedition_now = 1;
		// Gold of 5000.7 is expected to be saved, truncated, as group 11 progress 5000.
		this.user.gold = 5000.7;
		int tickets = 0;
		this.events.on_refresh_survival_ticket += () => tickets++;

		this.events.on_reach_stage(51);

		List<string> saves = this.received(6);
		Assert.Equal(6, saves.Count);
		Assert.DoesNotContain(saves, s => s.StartsWith("save_score"));
		Assert.Contains("save_tournament_score{\"nickname\":\"Guest\",\"score\":50}", saves);
		Assert.Contains(saved(11, 5000), saves);
		Assert.Equal(1, tickets);
	}

	[Fact]
	public void expedition_grade_is_saved_only_once_its_last_goal_is_reached()
	{
		this.start();

		this.events.on_expedition_grade(3);
		Assert.Empty(this.received(0));
		Assert.Equal(3, this.manager.find(RefAchievement.Type.REACH_EXPEDITION_RANK).progress);

		this.events.on_expedition_grade(4);
		Assert.Equal(new[] { saved(7, 4) }, this.received(1));
	}
}
