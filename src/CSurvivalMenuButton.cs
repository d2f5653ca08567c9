/*
 * Manages the four team preset buttons and the exit button shown during survival. refresh shows a
 * team button only if a preset with that number exists, shows its lock otherwise, and marks the
 * active preset. Picking a team asks the server to switch presets; the reply respawns heroes,
 * refreshes buff effects and calls refresh. Exit asks for confirmation before cancelling survival.
 */
using GameServer.Models.Account;
using System.Collections.Generic;
using UnityEngine;

public class CSurvivalMenuButton : MonoBehaviour
{
	List<CSurvivalTeamButton> team_buttons;
	List<GameObject> team_lock_buttons;

	void Awake()
	{
		CUIManager.add_button_event(transform.Find("b_exit").gameObject, this.gameObject, "on_exit");

		team_buttons = new List<CSurvivalTeamButton>();
		team_lock_buttons = new List<GameObject>();

		for (int i = 0; i < 4; ++i)
		{
			GameObject go = transform.Find(string.Format("button_team{0}", i + 1)).gameObject;
			// Builds the handler names on_team_1 to on_team_4, so these strings must match the
			// methods below.
			CUIManager.add_button_event(go, this.gameObject, string.Format("on_team_{0}", i + 1));
			team_buttons.Add(go.AddComponent<CSurvivalTeamButton>());

			Transform lock_button = transform.Find(string.Format("button_team{0}_lock", i + 1));
			// A null entry keeps the two lists index-aligned when a slot has no lock object.
			if (lock_button == null)
			{
				team_lock_buttons.Add(null);
			}
			else
			{
				team_lock_buttons.Add(lock_button.gameObject);
			}
		}
	}

	void on_team_1()
	{
		on_select_team(1);
	}

	void on_team_2()
	{
		on_select_team(2);
	}

	void on_team_3()
	{
		on_select_team(3);
	}

	void on_team_4()
	{
		on_select_team(4);
	}

	void on_select_team(byte preset_number)
	{
		CMirotraApiSender.change_active_preset(preset_number, delegate(string response)
		{
			CGameManager.Instance.hero_manager.spawn_all();
			CGameManager.Instance.skill_manager.refresh_active_buff_skill_effect();
			refresh();
		}
		);
	}

	void set_open_state(int index, bool flag)
	{
		team_buttons[index].gameObject.SetActive(flag);
		// Every button is reset to white here, and refresh then highlights only the active one.
		team_buttons[index].set_current_active_state(false);

		if (team_lock_buttons[index] != null)
		{
			team_lock_buttons[index].gameObject.SetActive(!flag);
		}
	}

	public void refresh()
	{
		for (int i = 0; i < team_buttons.Count; ++i)
		{
			byte preset_number = (byte)(i + 1);
			bool is_already_set = CDataManager.Instance.user.team_presets.exists(obj => obj.preset_number == preset_number);
			set_open_state(i, is_already_set);
		}

		byte current_preset_number = CDataManager.Instance.user.get_active_preset_number();
		// Presets are numbered from 1, so active preset 3 maps to index 2. The number must be 1 to
		// 4 or the index is out of range.
		team_buttons[current_preset_number - 1].set_current_active_state(true);
	}

	void on_exit()
	{
		CMessageBoxTwoButton.callback_negative += delegate
		{
		};

		CMessageBoxTwoButton.callback_positive += delegate
		{
			on_giveup();
		};

		CMessageBoxTwoButton.show(Localization.Get("popup_survial_cancle/title"),
			Localization.Get("popup_survial_cancleLabel"),
			Localization.Get("button_no"),
			Localization.Get("button_yes")
			);
	}

	void on_giveup()
	{
		CMirotraApiSender.cancel_survival(delegate(SurvivalCancelAck response)
		{
			CGameManager.Instance.on_survival_canceled();
		});
	}
}
