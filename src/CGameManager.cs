/*
 * Owns the hero, spawn and skill managers and switches the game mode between normal and survival,
 * showing or hiding the survival menu button to match. It also opens the store URL read from
 * Resources/settings, loads scenes through CAsyncSceneLoader with empty progress and finish
 * callbacks, and adds newly received items to the current user.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using JsonFx.Json;
using GameServer.Models.userdata;

public class CGameManager : CSingletonMonobehaviour<CGameManager>
{
	public CHeroManager hero_manager = new CHeroManager();
	public CSpawnManager spawn_manager = new CSpawnManager();
	public CSkillManager skill_manager = new CSkillManager();

	public GameMode game_mode = GameMode.Normal;

	public void on_survival_started(SurvivalState state)
	{
		CDataManager.Instance.user.survival_state = state;
		this.game_mode = GameMode.Servival;
		CUIManager.Instance.show(UI_STATE.SURVIVAL_MENU_BUTTON);
		CUIManager.Instance.get_component<CSurvivalMenuButton>().refresh();
	}

	public void on_survival_canceled()
	{
		this.game_mode = GameMode.Normal;
		CUIManager.Instance.hide(UI_STATE.SURVIVAL_MENU_BUTTON);
	}

	public void enter_the_store()
	{
		TextAsset asset = Resources.Load("settings") as TextAsset;
		CMirotraApiManager.Settings settings = JsonReader.Deserialize<CMirotraApiManager.Settings>(asset.text);
		Application.OpenURL(settings.store_url);
	}

	public void load_client_scene()
	{
		// Additive keeps the scenes already loaded alongside main, while the login load below uses
		// Single, which replaces them.
		this.StartCoroutine(CAsyncSceneLoader.routine_load_by_name("main", LoadSceneMode.Additive, (float progress) => { }, () => { }));
	}

	public void move_to_login_page()
	{
		this.StartCoroutine(CAsyncSceneLoader.routine_load_by_name("login", LoadSceneMode.Single, (float progress) => { }, () => { }));
	}

	public void on_new_item_received(List<Item> items)
	{
		foreach (Item item in items)
		{
			CDataManager.Instance.user.items.add(item);
		}
	}
}
