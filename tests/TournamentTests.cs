using System.Linq;
using GameServer.Models.Tournament;
using GameServer.Models.userdata;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class TournamentTests : ServerTest
{
	CTournamentManager manager { get { return CTournamentManager.Instance; } }

	UserAccount account { get { return CDataManager.Instance.user.account; } }

	// A new user connected, then handed over as the server's user (what a link/login reply does).
	void log_in()
	{
		start_as_new_user();
		CMirotraApiManager.Instance.update_user(CDataManager.Instance.user);
	}

	int received(string uri)
	{
		lock (this.server.received_uris) return this.server.received_uris.Count(u => u == uri);
	}

	JObject body_of(string uri)
	{
		// received_bodies is indexed in step with received_uris, so this returns the body of the
		// last request with that URI.
		lock (this.server.received_uris) return this.server.received_bodies[this.server.received_uris.LastIndexOf(uri)];
	}

	[Fact]
	public void initialize_polls_the_joinable_tournament_every_15_minutes_and_counts_the_next_start_down()
	{
		this.server.tournament_remain_to_start = 30;
		this.server.tournament_idx = 3;
		this.server.tournament_left_to_join = 600;
		log_in();

		float start = Time.time;
		this.manager.initialize();
		// Waits for the first reply, then expects the 30 s start countdown to read 20 after 10 s.
		Assert.True(Host.run_until(() => this.manager.remain_to_start > 0));
		Host.run_for(10);
		Assert.Equal(20, this.manager.remain_to_start);
		Assert.True(Host.run_until(() => this.manager.can_join_tournament));
		Assert.Equal(600, this.manager.remain_to_join);

		// Runs to 899 s after initialize. The start countdown has stopped at 0 and only one poll
		// has been made so far.
		Host.run_for(start + 899 - Time.time);
		Assert.Equal(0, this.manager.remain_to_start);
		Assert.Equal(1, received("get_current_joinable_tournament"));
		Assert.True(Host.run_until(() => received("get_current_joinable_tournament") == 2));
		// The second poll must arrive before 910 s, around the 900 s (15 minute) mark.
		Assert.True(Time.time < start + 910);
	}

	[Fact]
	public void not_logged_in_asks_nothing_and_keeps_the_join_state()
	{
		start_as_new_user();

		this.manager.get_current_joinable_tournament();
		// Always false, so this just lets 0.5 s pass.
		Host.run_until(() => false, 0.5f);

		Assert.Equal(0, received("get_current_joinable_tournament"));
		Assert.False(this.manager.can_join_tournament);
	}

	[Theory]
	[InlineData(0, 600, 0, false)]	// no tournament
	[InlineData(3, 0, 0, false)]	// join time passed
	[InlineData(3, 600, 0, true)]	// joinable
	[InlineData(0, 0, 1, true)]		// in an expedition: stays joinable
	public void join_rules_set_can_join_tournament(int idx, int left_to_join, int expedition_now, bool can_join)
	{
		this.server.tournament_idx = idx;
		this.server.tournament_left_to_join = left_to_join;
		log_in();
		this.account.expedition_now = expedition_now;
		// Presets the flag to the opposite of the expected value, so the check sees the reply
		// change it rather than a leftover value.
		typeof(CTournamentManager).GetProperty("can_join_tournament").SetValue(this.manager, !can_join);

		this.manager.get_current_joinable_tournament();
		Assert.True(Host.run_until(() => this.manager.remain_to_join == left_to_join && this.manager.can_join_tournament == can_join));
	}

	[Fact]
	public void in_an_expedition_the_account_time_counts_down_then_the_login_page_loads()
	{
		log_in();
		this.account.expedition_now = 1;
		this.account.expedition_remain_time = 3;

		this.manager.initialize();
		// The account's 3 s expedition time is copied into remain_to_finish at once.
		Assert.Equal(3, this.manager.remain_to_finish);
		Host.run_for(2);
		Assert.Equal(1, this.account.expedition_remain_time);
		Assert.False(CAsyncSceneLoader.exist("login"));

		// Only once the account time reaches 0 does the login scene load, and the next tournament
		// is never asked for.
		Assert.True(Host.run_until(() => CAsyncSceneLoader.exist("login")));
		Assert.Equal(0, this.account.expedition_remain_time);
		Assert.Equal(0, received("get_next_tournament_info"));
	}

	[Fact]
	public void a_total_remaining_time_counts_the_finish_down_without_asking_the_next_start()
	{
		log_in();
		this.account.expedition_total_remain_time = 5;

		this.manager.initialize();
		Host.run_for(2);
		Assert.Equal(3, this.manager.remain_to_finish);
		Host.run_for(4);
		// 5 s counts down to 3 after 2 s and stops at 0 after 6 s rather than going negative.
		Assert.Equal(0, this.manager.remain_to_finish);
		Assert.Equal(0, received("get_next_tournament_info"));
	}

	[Fact]
	public void join_raises_the_grade_event_then_goes_to_the_login_page()
	{
		this.server.tournament_grade = 4;
		log_in();
		byte grade = 0;
		CGameEventNotifier.Instance.on_expedition_grade += g => grade = g;

		this.manager.join_tournament();
		Assert.True(Host.run_until(() => CAsyncSceneLoader.exist("login")));
		Assert.Equal(4, grade);
		// The new local user's nickname "Guest" is sent in the join body.
		Assert.Equal("Guest", (string)body_of("join_tournament")["nickname"]);
	}

	[Fact]
	public void ranking_list_score_and_reward_reach_the_server()
	{
		// Relaxed JSON with unquoted names, which JArray.Parse accepts.
		this.server.tournament_ranking = JArray.Parse("[{nickname:'Ace',score:90,rank:1},{nickname:'Guest',score:12,rank:2}]");
		log_in();
		TournamentRankingAck ranking = null;

		this.manager.get_tournament_ranking_list(ack => ranking = ack);
		this.manager.save_tournament_score(12);
		this.manager.reward_tournament_ranking();
		// The three calls are made without waiting between them, and one wait covers all their
		// replies.
		Assert.True(Host.run_until(() => ranking != null && received("save_tournament_score") == 1 && received("reward_tournament_ranking") == 1));

		Assert.Equal(new[] { "Ace", "Guest" }, ranking.list.Select(r => r.nickname));
		Assert.Equal(2, ranking.userinfo.rank);
		Assert.Equal(12, (int)body_of("save_tournament_score")["score"]);
		Assert.Equal("Guest", (string)body_of("reward_tournament_ranking")["nickname"]);
	}

	[Fact]
	public void exit_flag_1_asks_for_a_reset_and_any_other_clears_it()
	{
		// Needs no login: 1 sets need_to_reset and any other value clears it.
		this.manager.update_exit_flag(1);
		Assert.True(this.manager.need_to_reset);
		this.manager.update_exit_flag(2);
		Assert.False(this.manager.need_to_reset);
	}
}
