/*
 * Exercises the client's server calls against the ServerTest server and the one-button message
 * popup. Tests set fields on the server, such as state, dates and versions, or stop it. They start
 * a client with start_as_new_user or create_user_by_local_data, then wait with Host.run_until for
 * either the reply callback or the popup, and read the popup's labels. count reads
 * server.received_uris under its lock. Host.quit_requested and Host.opened_url show what a popup's
 * button did. The last two tests check data classes directly, without requests.
 */
using System.Collections.Generic;
using System.Linq;
using GameServer.Models.Account;
using GameServer.Models.userdata;
using UnityEngine;
using Xunit;

public class ServerTests : ServerTest
{
	static GameObject popup { get { return CUIManager.Instance.get_object(UI_STATE.POPUP_MESSAGEBOX_ONEBUTTON); } }

	static string label(string path) { return popup.transform.Find(path).GetComponent<UILabel>().text; }

	static void press_ok()
	{
		GameObject ok = popup.transform.Find("b_ok").gameObject;
		UIEventListener.Get(ok).onClick(ok);
	}

	int count(string uri) { lock (this.server.received_uris) return this.server.received_uris.Count(u => u == uri); }

	bool ask_serverinfo()
	{
		bool called = false;
		new GameObject("serverinfo").AddComponent<CServerInfoManager>().get_serverinfo(() => called = true);
		// Waits for whichever comes first, so a false result means the popup was shown instead of
		// the callback running.
		Assert.True(Host.run_until(() => called || popup.activeSelf));
		return called;
	}

	[Fact]
	public void serverinfo_sets_the_api_host_that_a_user_request_then_uses()
	{
		start_as_new_user();

		TakeDroneBoxAck ack = null;
		CMirotraApiSender.take_drone_box(reply => ack = reply);
		Assert.True(Host.run_until(() => ack != null));
		Assert.Equal(this.server.drone_box_gold, ack.gold);
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void maintenance_shows_its_dates_and_its_button_quits()
	{
		this.server.state = 1;
		this.server.begin_date = "2024-05-01 10:00";
		this.server.end_date = "2024-05-01 12:00";
		CDataManager.Instance.create_user_by_local_data();

		Assert.False(ask_serverinfo());
		Assert.True(popup.activeSelf);
		Assert.Equal("Server Maintenance", label("title"));
		Assert.Contains("from 2024-05-01 10:00 to 2024-05-01 12:00", label("msg"));

		press_ok();
		Assert.True(Host.quit_requested);
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void the_back_key_reaches_the_popup_shown_last_maintenance_quits_and_survival_only_hides()
	{
		this.server.state = 1;
		CDataManager.Instance.create_user_by_local_data();
		// Escape must not quit while no popup is shown.
		Host.press_key(KeyCode.Escape);
		Host.step();
		Assert.False(Host.quit_requested);

		Assert.False(ask_serverinfo());
		Host.press_key(KeyCode.Escape);
		Host.step();
		Assert.True(Host.quit_requested);
		Assert.False(popup.activeSelf);

		// Cleared so that the survival popup's Escape can be checked on its own.
		Host.quit_requested = false;
		CPopupSurvival.show();
		GameObject survival = CUIManager.Instance.get_object(UI_STATE.POPUP_SURVIVAL);
		Host.step();
		Host.press_key(KeyCode.Escape);
		Host.step();
		Assert.False(survival.activeSelf);
		Assert.False(Host.quit_requested);
		Assert.Equal(0, count("start_survival"));
	}

	[Fact]
	public void a_newer_version_shows_the_update_popup_whose_button_opens_the_store()
	{
		// A version one above the client's counts as newer and brings up the update popup.
		this.server.google_play_version = CMirotraApiManager.Instance.ClientVersion + 1;
		CDataManager.Instance.create_user_by_local_data();

		Assert.False(ask_serverinfo());
		Assert.Equal("Update Required", label("title"));
		Assert.Equal("Update", label("b_ok/Label"));

		press_ok();
		Assert.Equal("market://details", Host.opened_url);
		Assert.False(Host.quit_requested);
	}

	[Fact]
	public void auto_check_polls_the_server_info_every_60_seconds_and_runs_its_callback()
	{
		start_as_new_user();
		int called = 0;
		new GameObject("auto").AddComponent<CServerInfoManager>().auto_check(() => called++);

		Host.run_for(59f);
		// The sleep lets a poll sent too early reach the server in real time before the count is
		// checked, since Host time is only simulated.
		System.Threading.Thread.Sleep(300);
		Assert.Equal(1, count("serverinfo"));

		// Timeline: one poll at the start, the second once 60 simulated seconds have passed (60.1
		// here), no more by 118.1, and the third by 120.1.
		Host.run_for(1.1f);
		Assert.True(Host.run_until(() => count("serverinfo") == 2 && called == 1));
		Host.run_for(58f);
		System.Threading.Thread.Sleep(300);
		Assert.Equal(2, count("serverinfo"));
		Host.run_for(2f);
		Assert.True(Host.run_until(() => count("serverinfo") == 3));
	}

	[Fact]
	public void a_failed_user_request_asks_to_retry_and_a_failed_system_request_shows_the_notice()
	{
		start_as_new_user();
		CDataManager.Instance.user.survival_state.ticket = 0;	// the server refuses a start without a ticket

		bool started = false;
		CMirotraApiSender.start_survival(state => started = true);
		Assert.True(Host.run_until(() => popup.activeSelf));
		Assert.False(started);
		Assert.Equal("Network Error", label("title"));
		press_ok();
		Assert.False(popup.activeSelf);

		// With the server stopped, a system request shows the notice with an empty title rather
		// than a retry, and main is not loaded.
		this.server.stop();
		CMirotraApiSender.check_sns_account("token", ack => started = true);
		Assert.True(Host.run_until(() => popup.activeSelf));
		Assert.False(started);
		Assert.Equal("", label("title"));
		Assert.Equal("The server could not be reached. Please try again later.", label("msg"));
		Assert.False(CAsyncSceneLoader.exist("main"));
	}

	[Fact]
	public void server_down_at_start_plays_offline_with_the_saved_user()
	{
		// Saves gold of 1234 locally, then replaces the in-memory user, so the 1234 seen offline
		// must come from the saved data.
		CDataManager.Instance.create_user_by_local_data();
		CDataManager.Instance.user.gold = 1234;
		CDataManager.Instance.save();
		CDataManager.Instance.user = new User();
		this.server.stop();

		bool called = false;
		new GameObject("serverinfo").AddComponent<CServerInfoManager>().get_serverinfo(() => called = true);
		Assert.True(Host.run_until(() => CAsyncSceneLoader.exist("main")));
		Assert.False(called);
		Assert.Equal(1234.0, CDataManager.Instance.user.gold);
		Assert.False(UserAccount.is_logged_in());
		Assert.False(popup.activeSelf);
	}

	[Fact]
	public void stage_progress_uploads_a_snapshot_and_an_invite_reward_leaves_the_list()
	{
		start_as_new_user();
		User user = CDataManager.Instance.user;
		user.heroes.Add(new Character() { ref_char_idx = 3, level = 7 });
		user.heroes.Add(new Character() { ref_char_idx = 1, level = 2 });
		user.stage_progress.stage = 12;
		user.account.invite_list.list.AddRange(new[] { "a", "b", "a" }.Select(id => new InvitedFriendInfo() { social_id = id }));

		// ClientData is expected to copy the stage and hero levels when it is built: the later
		// changes to stage 13 and level 8 do not show in it.
		ClientData data = new ClientData(user);
		user.stage_progress.stage = 13;
		user.heroes[0].level = 8;
		Assert.Equal(12, data.stage_progress.stage);
		Assert.Equal(new[] { "3:7", "1:2" }, data.heros_level.Select(h => h.ref_char_idx + ":" + h.level));

		string taken = null;
		// One reward removes both entries for a. Removing an unknown id leaves the list unchanged.
		CMirotraApiSender.take_invite_reward("a", reply => taken = reply);
		Assert.True(Host.run_until(() => taken != null));
		Assert.Equal(new[] { "b" }, user.account.invite_list.list.Select(f => f.social_id));
		user.account.invite_list.remove("none");
		Assert.Single(user.account.invite_list.list);
	}

	[Fact]
	public void friend_scores_get_dense_ranks_and_achievements_follow_their_tiers()
	{
		FriendScoreAck friends = new FriendScoreAck() { list = new[] { 70L, 90L, 0L, 90L }.Select(s => new FriendScoreSlot() { score = s }).ToList() };
		friends.sort();
		// Dense ranks: equal scores share a rank and the next score takes the following number, so
		// 90, 90, 70 and 0 rank 1, 1, 2 and 3.
		Assert.Equal(new[] { "90:1", "90:1", "70:2", "0:3" }, friends.list.Select(f => f.score + ":" + f.rank));

		Achievement stage = new Achievement(RefAchievement.find(1, 1));
		Assert.False(stage.is_finished_over());
		// Progress keeps the larger value: 30 followed by 5 leaves 30.
		stage.update(30L);
		stage.update(5L);
		Assert.Equal(30L, stage.progress);
		Assert.True(stage.has_remain_reward());
		stage.reward_tier = 2;
		Assert.False(stage.has_remain_reward());
		Assert.True(stage.is_finished_over());
		Assert.False(stage.is_finished());
		stage.update(200L);
		Assert.True(stage.is_finished());
		Assert.True(stage.has_remain_reward());

		// increase_one at long.MaxValue must leave the value there rather than wrap to a negative
		// number.
		stage.progress = long.MaxValue;
		stage.increase_one();
		Assert.Equal(long.MaxValue, stage.progress);
	}
}
