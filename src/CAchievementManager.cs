/*
 * Tracks the player's achievement records, one per achievement group, keeps a record for every
 * group in the achievement table, orders them for display, and advances and saves progress when
 * game events fire. register_events subscribes the handlers to the event notifier, and
 * update(list) supplies the server list, which refresh then fills and sorts. Each handler looks up
 * a record by achievement type through find, changes its progress, and in most cases sends it with
 * save_achievements, ignoring the result string. The list must be supplied before queries or
 * handlers run, since find calls methods on it directly.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameServer;
using GameServer.Models.Account;

public class CAchievementManager
{
    public List<GameServer.Models.Account.Achievement> achievements { get; set; }

    /// <summary>
    /// Each handler is removed before it is added, so calling this again leaves one subscription
    /// per event instead of stacking duplicates that would count each event twice.
    /// </summary>
    public void register_events()
    {
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_reach_stage -= new CGameEventNotifier.ParamDelegate<int>(on_reach_stage);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_hero_registered -= new CGameEventNotifier.ParamDelegate(on_hero_registered);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_hero_levelup -= new CGameEventNotifier.ParamDelegate(on_hero_levelup);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_boss_killed -= new CGameEventNotifier.ParamDelegate(on_boss_killed);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_tap -= new CGameEventNotifier.ParamDelegate(on_tap);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_use_skill -= new CGameEventNotifier.ParamDelegate(on_use_skill);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_join_expedition -= new CGameEventNotifier.ParamDelegate(on_join_expedition);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_expedition_grade -= new CGameEventNotifier.ParamDelegate<byte>(on_expedition_grade);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_collect_item -= new CGameEventNotifier.ParamDelegate(on_collect_item);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_upgrade_item -= new CGameEventNotifier.ParamDelegate(on_upgrade_item);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_get_supply_box -= new CGameEventNotifier.ParamDelegate(on_supply_box);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_collect_gold -= new CGameEventNotifier.ParamDelegate<double>(check_user_gold);


        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_reach_stage += new CGameEventNotifier.ParamDelegate<int>(on_reach_stage);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_hero_registered += new CGameEventNotifier.ParamDelegate(on_hero_registered);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_hero_levelup += new CGameEventNotifier.ParamDelegate(on_hero_levelup);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_boss_killed += new CGameEventNotifier.ParamDelegate(on_boss_killed);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_tap += new CGameEventNotifier.ParamDelegate(on_tap);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_use_skill += new CGameEventNotifier.ParamDelegate(on_use_skill);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_join_expedition += new CGameEventNotifier.ParamDelegate(on_join_expedition);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_expedition_grade += new CGameEventNotifier.ParamDelegate<byte>(on_expedition_grade);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_collect_item += new CGameEventNotifier.ParamDelegate(on_collect_item);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_upgrade_item += new CGameEventNotifier.ParamDelegate(on_upgrade_item);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_get_supply_box += new CGameEventNotifier.ParamDelegate(on_supply_box);
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_collect_gold += new CGameEventNotifier.ParamDelegate<double>(check_user_gold);
    }
	//Call synchronization of achievemnts with Achievement() from server
	public void update(List<GameServer.Models.Account.Achievement> list) {
		// The caller's list becomes the managed list itself, so the records fill adds for missing
		// groups also appear in the list that was passed in.
		achievements = list;
		refresh();
	}
	//Call already updated value with Achievement()
	//another server sets data and server returns updated value
	public void update(Achievement achievement) {
		// Copies the server's values into the existing record of the same group; if no record has
		// that group_id, find returns null and this call throws.
		find(achievement.group_id).update(achievement);
	}

	public void refresh() {
		// Until update has supplied a list there is nothing to fill or sort, so the call is a
		// no-op.
		if(achievements == null)
			return;
        // Filling runs before sorting so that newly created records take part in the ordering.
        fill();
        sort();
	}
	//Arrange achievements
	//1. Reward exists
	//2. Group Achievement is not completed
	//3. Calculate progress rate, and arrange in ascending order
	//4. If not 3, arrange in ascending order of ID
	private void sort() {
		// The comparator places records with an unclaimed reward first, then unfinished before
		// finished, then by the share of the next tier still left, then by group.
		achievements.Sort((Achievement x, Achievement y) => {
			if(x.has_remain_reward() && !y.has_remain_reward())
				return -1;
			else if(!x.has_remain_reward() && y.has_remain_reward())
				return 1;
			else if(x.is_finished() && !y.is_finished())
				return 1;
			else if(!x.is_finished() && y.is_finished())
				return -1;
			else {
                // Both sides use the table row of their next reward tier, because its condition is
                // the target that the current progress is measured against.
                RefAchievement ref_x = RefAchievement.find(x.group_id, x.next_reward_tier);
                RefAchievement ref_y = RefAchievement.find(y.group_id, y.next_reward_tier);
				long x_left = ref_x.condition - x.progress;
				long y_left = ref_y.condition - y.progress;
				// This is the percentage still remaining, so a smaller value sorts first. For
				// example, condition 100 with progress 30 gives 70, and condition 100 with
				// progress 80 gives 20, so the second record comes first.
				int x_progress = (int)((double)x_left / ref_x.condition * 100f);
				int y_progress = (int)((double)y_left / ref_y.condition * 100f);
				if(x_progress < y_progress)
					return -1;
				else if(y_progress < x_progress)
					return 1;
				else
					return ref_x.group.CompareTo(ref_y.group);
			}
		});
	}
	//Create achievements that do not exist in the management list.	
	private void fill() {
		// Holds the group of the record most recently added, so consecutive table rows of that
		// group produce only one new record, built from the first of those rows.
		int group_id = 0;
		foreach(KeyValuePair<int, RefAchievement> item in CSingletonMonobehaviour<CTableManager>.Instance.achievement) {
			//Achievement not found
            RefAchievement reference = item.Value;
			// Groups that already have a record, such as those from the server list, are skipped
			// so their progress is kept.
			if(achievements.Exists((Achievement obj) =>  {
				return obj.group_id == reference.group;
			}))
				continue;
			//This is skipped if it is the same group as the group info created immediately before.
			else if(reference.group == group_id)
				continue;
			else {
				//Because I need to create new data from the same group (but different tier like @First, @D),
				group_id = reference.group;
				//Finding and adding a Row with tier 1
                achievements.Add(new GameServer.Models.Account.Achievement(reference));
			}
        }
    }
    //number of achievements with a remaining reward
    //Used for badge, etc.
    public int get_remain_reward_count() {
        // This is the count of records whose has_remain_reward is true; it is zero when none
        // qualify.
        List<Achievement> list = achievements.FindAll((Achievement obj) => { return obj.has_remain_reward(); });
        return list.Count;
    }
    public Achievement find(RefAchievement.Type type)
    {
        // A type maps to a table row, and the row's group selects the record. The result is null
        // when no record has that group.
        RefAchievement reference = RefAchievement.find(type);
        return achievements.Find((Achievement obj) => { return obj.group_id == reference.group; });
    }
	private Achievement find(int group_id) {
		return achievements.Find((Achievement obj) => { return obj.group_id == group_id; });
	}
    public bool is_achieved(RefAchievement.Type type, int goal) {
        // This compares against the caller's goal, not the table condition. For example, progress
        // 40 with goal 50 gives false.
        return find(type).progress >= goal;
    }

    //delegate
    private void on_reach_stage(int stage)
    {
        // 현재 도달한 스테이지 값은 0부터 시작한다.
        // 실제 스테이지 값을 만들기 위해서는 -1을 해줘야 한다.
        stage--;

        // 현재 스테이지를 업적에 저장한다.
        Achievement ac = find(RefAchievement.Type.REACH_STAGE);
        // The stored value is the decremented one. For example, a notifier value of 12 is saved as
        // progress 11 and also used for the score and analytics.
        ac.progress = stage;
        CMirotraApiSender.save_achievements(ac, (string result) => {
        });

        // 원정 중이 아닌 스테이지 진행상황. 즉 싱글 모드의 랭킹을 저장한다.
        if (CSingletonMonobehaviour<CDataManager>.Instance.user.account.expedition_now == 0)
        {
            // Passing null means no reply is handled for the ranking save.
            CMirotraApiSender.save_score(GameServer.Models.Ranking.RankingDefine.MODE.SINGLE_CLASSIC, stage, null);
        }
        // 원정중인 스테이지에 대해서는 DB처리를 조금 다르게 한다.
        else
        {
            CSingletonMonobehaviour<CTournamentManager>.Instance.save_tournament_score(stage);
        }

        // 스테이지 진행도를 저장한다.
        CMirotraApiSender.save_stage_progress(on_stage_clared);

        // 유저의 벽 정보를 저장한다.
        CMirotraApiSender.save_wall();

        // 보유 재화량 관련 업적을 체크한다.
        check_user_gold(CSingletonMonobehaviour<CDataManager>.Instance.user.gold);
        
        // 터치 관련 업적을 저장한다.
        save_tap();

        // Analytics 스테이지 클리어.
        CAnalyticsManager.stage_clear(stage);

        // 50스테이지부터는 서바이벌 참가권을 준다.
        if (stage >= 50)
        {
            // The check uses the decremented stage, so the notifier must pass 51 or more to
            // trigger the ticket refresh.
            CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_refresh_survival_ticket();
        }

        //업적보상 갯수 갱신 통지
        CSingletonMonobehaviour<CGameEventNotifier>.Instance.on_refresh_achievement_count();
    }

    /// <summary>
    /// This is the callback for save_stage_progress, and it forwards reward items only when the
    /// reply lists at least one.
    /// </summary>
    void on_stage_clared(StageClearAck ack)
    {
        // Reward by stage cleard.
        if (ack.items.Count > 0)
        {
            CSingletonMonobehaviour<CGameManager>.Instance.on_new_item_received(ack.items);
        }
    }

    private void send_hero_progress()
    {
        Achievement ac = find(RefAchievement.Type.REACH_TOTAL_HERO_LEVEL);
        // Progress is set to the recomputed total hero level rather than incremented, so
        // registration and level-up share this path and repeated events cannot double count.
        ac.progress = CSingletonMonobehaviour<CDataManager>.Instance.user.heroes.get_total_hero_level();

        CMirotraApiSender.save_achievements(ac, (string result) => {
        });
    }

    private void on_hero_registered()
    {
        send_hero_progress();
    }

    private void on_hero_levelup()
    {
        send_hero_progress();
    }

    private void on_boss_killed()
    {
        Achievement ac = find(RefAchievement.Type.KILL_BOSSES);
        // The count goes up by one and a save request is sent for every kill, which means one
        // request per event. The skill, expedition, item and supply box handlers follow the same
        // pattern.
        ac.increase_one();

        CMirotraApiSender.save_achievements(ac, (string result) => {
        });
    }

    private void on_use_skill()
    {
        Achievement ac = find(RefAchievement.Type.SKILLS);
        ac.increase_one();

        CMirotraApiSender.save_achievements(ac, (string result) => {
        });
    }

    private void on_join_expedition()
    {
        Achievement ac = find(RefAchievement.Type.JOIN_EXPEDITION);
        ac.increase_one();

        CMirotraApiSender.save_achievements(ac, (string result) => {
        });
    }

    private void on_expedition_grade(byte grade)
    {
        Achievement ac = find(RefAchievement.Type.REACH_EXPEDITION_RANK);
        // The grade is handed to the record's own update, and the record is sent only once it
        // reports finished, so earlier grades stay local.
        ac.update(grade);

        //Save only when the condition is reached.
        if(ac.is_finished()) {
		    CMirotraApiSender.save_achievements(ac, (string result) => {
		    });
        }
    }

    private void on_collect_item()
    {
        Achievement ac = find(RefAchievement.Type.COLLECT_ITEM);
        ac.increase_one();

        CMirotraApiSender.save_achievements(ac, (string result) => {
        });
    }

    private void on_upgrade_item()
    {
        Achievement ac = find(RefAchievement.Type.UPGRADE_ITEM);
        ac.increase_one();

        CMirotraApiSender.save_achievements(ac, (string result) => {
        });
    }

    private void on_supply_box()
    {
        Achievement ac = find(RefAchievement.Type.SUPPLY_BOX);
        ac.increase_one();

        CMirotraApiSender.save_achievements(ac, (string result) => {
        });
    }

    //checking user's gold hold amount
    private void check_user_gold(double gold)
    {
        Achievement ac = find(RefAchievement.Type.COLLECT_GOLD);
        // The cast truncates the fraction. For example, 1234.9 gold is passed as 1234. This also
        // runs on every stage reach with the current gold.
        ac.update((long)gold);

        if (ac.is_finished_over()) {
            CMirotraApiSender.save_achievements(ac, (string result) => {
            });
        }
    }    

    /// <summary>
    /// Taps only raise the local count without saving. save_tap, called from on_reach_stage, sends
    /// the accumulated count once per stage reached.
    /// </summary>
    private void on_tap()
    {
        Achievement ac = find(RefAchievement.Type.TAPS);
        // A missing TAPS record makes the tap a silent no-op instead of an exception.
        if (ac == null) return;
        ac.increase_one();
    }
    private void save_tap()
    {
        Achievement ac = find(RefAchievement.Type.TAPS);
        if (ac == null) return;
        CMirotraApiSender.save_achievements(ac, (string result) => {
        });
    }
}
