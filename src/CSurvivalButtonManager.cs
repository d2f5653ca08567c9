/*
 * Switches the survival area between a start button and a wait button. Awake attaches both
 * components and hides them. A coroutine then checks the user's ticket once per second, activates
 * exactly one button and calls its show.
 */
using UnityEngine;
using System.Collections;

public class CSurvivalButtonManager : MonoBehaviour
{
	CSurvivalStartButton button_start;
	CSurvivalWaitButton button_wait;

	void Awake()
	{
		button_start = transform.Find("right/b_survival").gameObject.AddComponent<CSurvivalStartButton>();
		button_wait = transform.Find("right/b_survival_wait").gameObject.AddComponent<CSurvivalWaitButton>();

		button_start.gameObject.SetActive(false);
		button_wait.gameObject.SetActive(false);

		// Each tick re-calls show on the chosen button, so ticket changes appear within about a
		// second.
		StartCoroutine(routine_update());
	}

	public void refresh()
	{
		refresh_button_state();
	}

	void refresh_button_state()
	{
		if (CDataManager.Instance.user.survival_state.has_ticket())
		{
			show_start_button();
		}
		else
		{
			show_wait_button();
		}
	}

	void show_start_button()
	{
		button_wait.gameObject.SetActive(false);
		button_start.gameObject.SetActive(true);
		button_start.show();
	}

	void show_wait_button()
	{
		button_start.gameObject.SetActive(false);
		button_wait.gameObject.SetActive(true);
		button_wait.show();
	}

	IEnumerator routine_update()
	{
		WaitForSeconds sec = new WaitForSeconds(1.0f);

		while (true)
		{
			refresh_button_state();
			yield return sec;
		}
	}

	public void set_visible(bool flag)
	{
		// Both buttons get the same flag; after true, the next one-second tick hides the unneeded
		// one again.
		button_start.gameObject.SetActive(flag);
		button_wait.gameObject.SetActive(flag);
	}
}
