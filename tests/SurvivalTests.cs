using System.Linq;
using GameServer.Models.userdata;
using UnityEngine;
using Xunit;

public class SurvivalTests : ServerTest
{
	static User user => CDataManager.Instance.user;
	static GameObject ui(UI_STATE state) => CUIManager.Instance.get_object(state);
	static GameObject find(GameObject root, string path) => root.transform.Find(path).gameObject;
	static string label(GameObject root, string path) => find(root, path).GetComponent<UILabel>().text;
	/// <summary>
	/// Invokes the registered onClick delegate directly, as a tap would, without going through
	/// input.
	/// </summary>
	static void click(GameObject root, string path) { GameObject go = find(root, path); UIEventListener.Get(go).onClick(go); }

	static GameObject add(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	// The main screen's survival corner, as the scene holds it.
	static GameObject build_buttons()
	{
		GameObject main = new GameObject("main");
		GameObject right = add(main, "right");
		GameObject start = add(right, "b_survival");
		add(start, "no").AddComponent<UILabel>();
		add(start, "time").AddComponent<UILabel>();
		add(add(right, "b_survival_wait"), "Label").AddComponent<UILabel>();
		main.AddComponent<CSurvivalButtonManager>();
		// Steps one frame, so the button manager sets the buttons and labels before the test reads
		// them.
		Host.step();
		return main;
	}

	/// <summary>
	/// Sprite names of the four team buttons. The test expects "menu_back_green" on the active
	/// preset and white on the others.
	/// </summary>
	static string[] team_sprites() =>
		Enumerable.Range(1, 4).Select(i => find(ui(UI_STATE.SURVIVAL_MENU_BUTTON), "button_team" + i).GetComponent<UISprite>().spriteName).ToArray();

	/// <summary>
	/// Reads the private pointer of the tutorial component on the start button.
	/// </summary>
	static bool arrow_shown(GameObject main) =>
		get_field<CTutorialPointer>(find(main, "right/b_survival").GetComponent<CTutorialCommon>(), "pointer").is_visible();

	int received(string uri)
	{
		// Locks the list the server stub records into while counting matches for one URI.
		lock (this.server.received_uris) return this.server.received_uris.Count(obj => obj == uri);
	}

	[Fact]
	public void start_button_from_stage_50_opens_the_popup_which_starts_survival_for_the_game_manager()
	{
		start_as_new_user();
		// A second preset makes two team buttons usable and leaves buttons 3 and 4 locked.
		user.team_presets.Add(new TeamPreset { preset_number = 2 });
		// Stage 51 is the first stage at which the start button opens the popup. The stage-50 test
		// below gets a message instead.
		CGameEventNotifier.Instance.on_reach_stage(51);
		GameObject main = build_buttons();

		Assert.True(find(main, "right/b_survival").activeSelf);
		Assert.False(find(main, "right/b_survival_wait").activeSelf);
		Assert.Equal("[ffa800]3[-]/3", label(main, "right/b_survival/no"));
		Assert.True(arrow_shown(main));

		// The click should also complete the survival tutorial and hide its arrow.
		click(main, "right/b_survival");
		Host.step();
		Assert.True(ui(UI_STATE.POPUP_SURVIVAL).activeSelf);
		Assert.True(user.tutorial_state.is_completed(TutorialState.TYPE.survival));
		Assert.False(arrow_shown(main));

		click(ui(UI_STATE.POPUP_SURVIVAL), "b_survival");
		Assert.True(Host.run_until(() => CGameManager.Instance.game_mode == GameMode.Servival));
		Assert.False(ui(UI_STATE.POPUP_SURVIVAL).activeSelf);
		GameObject menu = ui(UI_STATE.SURVIVAL_MENU_BUTTON);
		Assert.True(menu.activeSelf);
		Assert.Equal(new[] { "menu_back_green", "menu_back_white", "menu_back_white", "menu_back_white" }, team_sprites());
		Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(1, 4).Select(i => find(menu, "button_team" + i).activeSelf));
		Assert.Equal(new[] { false, false, true, true }, Enumerable.Range(1, 4).Select(i => find(menu, "button_team" + i + "_lock").activeSelf));
		// Starting survival uses one of the three tickets.
		Assert.Equal(2, user.survival_state.ticket);

		Host.run_for(1.1f);
		Assert.Equal("[ffa800]2[-]/3", label(main, "right/b_survival/no"));
		// After 1.1 s the timer reads just under 6 hours, the same 6 x 3600 s that giving up
		// resets it to.
		Assert.StartsWith("05:59:5", label(main, "right/b_survival/time"));
	}

	[Fact]
	public void without_tickets_the_wait_button_counts_down_until_a_ticket_brings_the_start_button_back()
	{
		start_as_new_user();
		user.survival_state.ticket = 0;
		// No tickets and 10 s until the next one, so the wait button shows instead of the start
		// button.
		user.survival_state.remain_time = 10;
		CDataManager.Instance.initialize();
		GameObject main = build_buttons();

		Assert.False(find(main, "right/b_survival").activeSelf);
		Assert.True(find(main, "right/b_survival_wait").activeSelf);
		Assert.Equal("00:00:10", label(main, "right/b_survival_wait/Label"));
		Host.run_for(3.1f);
		// 10 s counts down to 07 after 3.1 s.
		Assert.Equal("00:00:07", label(main, "right/b_survival_wait/Label"));

		// By 11.1 s the countdown has passed 0. One ticket arrives and the start button returns
		// showing 1 of 3.
		Host.run_for(8f);
		Assert.True(find(main, "right/b_survival").activeSelf);
		Assert.False(find(main, "right/b_survival_wait").activeSelf);
		Assert.Equal("[ffa800]1[-]/3", label(main, "right/b_survival/no"));
	}

	[Fact]
	public void before_stage_50_the_start_button_shows_the_join_message_and_no_popup()
	{
		start_as_new_user();
		// Stage 50 is one short, so the click shows the join message and leaves the tutorial
		// unfinished.
		CGameEventNotifier.Instance.on_reach_stage(50);
		GameObject main = build_buttons();
		Assert.False(arrow_shown(main));

		click(main, "right/b_survival");
		GameObject box = ui(UI_STATE.POPUP_MESSAGEBOX_ONEBUTTON);
		Assert.True(box.activeSelf);
		Assert.Equal("Survival opens once you reach stage 51.", label(box, "msg"));
		Assert.False(ui(UI_STATE.POPUP_SURVIVAL).activeSelf);
		Assert.False(user.tutorial_state.is_completed(TutorialState.TYPE.survival));
	}

	[Fact]
	public void team_button_changes_the_preset_through_the_server_and_respawns_heroes_with_buff_effects()
	{
		start_as_new_user();
		user.team_presets.find(1).heroes.Add(1);
		// Preset 1 holds hero 1 and preset 2 holds heroes 2 and 3, so the respawn can be checked
		// by hero index.
		user.team_presets.Add(new TeamPreset { preset_number = 2, heroes = { 2, 3 } });
		CGameManager.Instance.hero_manager.spawn_all();
		CCharacter old_hero = CGameManager.Instance.hero_manager.characters[0].character;
		// An active damage buff means each respawned hero must come back with exactly one effect.
		new GameObject("skill").AddComponent<AS_IncreasedDamage>().turn_on(true);
		// Starts survival directly, skipping the popup, with 2 tickets left.
		CGameManager.Instance.on_survival_started(new SurvivalState { ticket = 2 });
		GameObject menu = ui(UI_STATE.SURVIVAL_MENU_BUTTON);

		click(menu, "button_team2");
		Assert.True(Host.run_until(() => user.get_active_preset_number() == 2));
		// One more frame lets the respawn and the sprite refresh finish before the checks.
		Host.step();
		Assert.Equal(1, received("change_active_preset"));
		Assert.Equal(new[] { "menu_back_white", "menu_back_green", "menu_back_white", "menu_back_white" }, team_sprites());
		var heroes = CGameManager.Instance.hero_manager.characters.Select(obj => obj.character).ToArray();
		Assert.Equal(new[] { 2, 3 }, heroes.Select(obj => obj.ref_hero.idx));
		Assert.All(heroes, obj => Assert.Equal(1, obj.foot_point.childCount));
		// The previous hero object must have been destroyed, not reused.
		Assert.True(old_hero == null);
	}

	[Fact]
	public void exit_asks_first_and_only_yes_gives_up_survival_through_the_server()
	{
		start_as_new_user();
		CGameManager.Instance.on_survival_started(new SurvivalState { ticket = 2 });
		GameObject menu = ui(UI_STATE.SURVIVAL_MENU_BUTTON);
		GameObject box = ui(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON);

		click(menu, "b_exit");
		Assert.True(box.activeSelf);
		Assert.Equal("Do you want to give up this survival run?", label(box, "msg"));
		click(box, "b_no");
		// Waits 0.5 s, so the box can close after "no".
		Host.run_for(0.5f);
		Assert.False(box.activeSelf);
		Assert.Equal(GameMode.Servival, CGameManager.Instance.game_mode);

		click(menu, "b_exit");
		click(box, "b_yes");
		Assert.True(Host.run_until(() => CGameManager.Instance.game_mode == GameMode.Normal));
		Assert.False(ui(UI_STATE.SURVIVAL_MENU_BUTTON).activeSelf);
		// Giving up resets the ticket timer to 6 hours (21600 s).
		Assert.Equal(6 * 3600, user.survival_state.remain_time);
		Host.run_for(0.5f);
		Assert.Equal(1, received("cancel_survival"));
	}
}
