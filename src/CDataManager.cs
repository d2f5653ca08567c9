using System.Collections;
using System.Collections.Generic;
using GameServer.Models.Account;
using GameServer.Models.userdata;
using JsonFx.Json;
using UnityEngine;

/// <summary>
/// Holds the current user. A copy is kept in PlayerPrefs so the game can be played offline.
/// </summary>
public class CDataManager : CSingletonMonobehaviour<CDataManager>
{
	const string SAVE_KEY = "user";

	User current_user;

	public User user
	{
		get { return this.current_user; }
		set
		{
			// One achievement manager serves every user set here, so its events stay registered once.
			if (this.current_user != null)
				value.account.achievement_manager = this.current_user.account.achievement_manager;

			if (value.account.achievements == null)
				value.account.achievements = new List<Achievement>();

			this.current_user = value;
			value.account.achievement_manager.update(value.account.achievements);
			value.account.achievement_manager.register_events();
		}
	}

	void Awake()
	{
		this.initialize();
	}

	public void initialize()
	{
		this.StopAllCoroutines();
		this.StartCoroutine(this.routine_update());
	}

	/// <summary>
	/// Once a second: the survival ticket countdown.
	/// </summary>
	IEnumerator routine_update()
	{
		WaitForSeconds sec = new WaitForSeconds(1.0f);
		while (true)
		{
			yield return sec;
			if (this.current_user != null)
				this.current_user.survival_state.tick();
		}
	}

	/// <summary>
	/// The user saved on this device, or a new one when nothing was saved.
	/// </summary>
	public void create_user_by_local_data()
	{
		string json = PlayerPrefs.GetString(SAVE_KEY);
		this.user = string.IsNullOrEmpty(json) ? this.create_new_user() : JsonReader.Deserialize<User>(json);
	}

	User create_new_user()
	{
		User new_user = new User();
		new_user.account.nickname = "Guest";
		new_user.stage_progress.stage = 1;
		new_user.stage_progress.wave = 1;
		new_user.team_presets.Add(new TeamPreset() { preset_number = 1 });
		new_user.active_preset = 1;
		return new_user;
	}

	public void save()
	{
		PlayerPrefs.SetString(SAVE_KEY, JsonWriter.Serialize(this.current_user));
	}
}
