/*
 * Drives the survival start button. It shows tickets as current/max and, while survival time
 * remains, a countdown that a coroutine rewrites every frame. The tutorial pointer shows only once
 * stage 50 is achieved and the survival tutorial is still open. A press then completes that
 * tutorial and opens CPopupSurvival; otherwise it shows a one-button message.
 */
using GameServer.Models.userdata;
using UnityEngine;

public class CSurvivalStartButton : MonoBehaviour
{
	UILabel label_ticket;
	UILabel label_time;
	CTutorialCommon tutorial_survival;


	void Awake()
	{
		label_ticket = transform.Find("no").GetComponent<UILabel>();
		label_time = transform.Find("time").GetComponent<UILabel>();

		CUIManager.add_button_event(this.gameObject, this.gameObject, "on_start");

		tutorial_survival = this.gameObject.AddComponent<CTutorialCommon>();
		// Depth 10 overrides the CTutorialCommon default of 25 for this button.
		tutorial_survival.update_depth(10);
	}

	public void show()
	{
		refresh_ticket();

		if (CDataManager.Instance.user.survival_state.is_time_end())
		{
			label_time.gameObject.SetActive(false);
			return;
		}

		label_time.gameObject.SetActive(true);

		// Stopping first keeps repeated show calls from the manager's one-second loop from
		// stacking timer coroutines.
		StopAllCoroutines();
		StartCoroutine(routine_update_time());

		// This line is skipped when time has ended, but Update re-runs refresh_tutorial every
		// frame anyway.
		refresh_tutorial();
	}

	void refresh_tutorial()
	{
		bool is_achiemved = CDataManager.Instance.user.account.achievement_manager.is_achieved(RefAchievement.Type.REACH_STAGE, 50);

		if (is_achiemved == false)
		{
			tutorial_survival.hide();
			return;
		}

		if (CDataManager.Instance.user.tutorial_state.is_completed(TutorialState.TYPE.survival))
		{
			tutorial_survival.hide();
			return;
		}

		tutorial_survival.show();
	}

	void Update()
	{
		refresh_tutorial();
	}

	void on_start()
	{
		bool is_achiemved = CDataManager.Instance.user.account.achievement_manager.is_achieved(RefAchievement.Type.REACH_STAGE, 50);

		if (is_achiemved == true)
		{
			tutorial_survival.complete(TutorialState.TYPE.survival);
			CPopupSurvival.show();
		}
		else
		{
			// 51 fills the {0} slot of the localized join text.
			string message = string.Format(Localization.Get("popup_onebutton/txt@join"), 51);

			CMessageBoxOneButton.callback_positive += delegate
			{
			};

			CMessageBoxOneButton.callback_negative += delegate
			{
			};

			CMessageBoxOneButton.show(Localization.Get("popup_onebutton/title@join"),	message, Localization.Get("button_ok"));
		}

	}

	void refresh_time()
	{
		if (CDataManager.Instance.user.survival_state.is_time_end())
		{
			label_time.gameObject.SetActive(false);
			return;
		}

		label_time.text = CMirotraUtility.convert_to_time_v3(CDataManager.Instance.user.survival_state.remain_time);
	}

	void refresh_ticket()
	{
		SurvivalState survival_state = CDataManager.Instance.user.survival_state;
		// The NGUI color markup colors only the current count; for example, 2 of 5 tickets gives
		// [ffa800]2[-]/5.
		label_ticket.text = string.Format("[ffa800]{0}[-]/{1}", survival_state.ticket, survival_state.max_ticket);

		if (CDataManager.Instance.user.survival_state.is_time_end() == false)
		{
			label_time.gameObject.SetActive(true);
		}
	}

	System.Collections.IEnumerator routine_update_time()
	{
		while (true)
		{
			// The loop runs every frame; once time ends, refresh_time only keeps the label hidden.
			refresh_time();
			yield return null;
		}
	}
}
