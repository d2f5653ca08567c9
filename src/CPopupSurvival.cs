/*
 * Runs the survival entry popup. show opens the POPUP_SURVIVAL UI state and then refreshes it. The
 * survival button sends a start_survival request, and the reply closes the popup and then passes
 * the returned SurvivalState to CGameManager. The background, the exit button and the back button
 * all just close it.
 */
using UnityEngine;

public class CPopupSurvival : MonoBehaviour
{
	private UISprite stage_img;

	void Awake()
	{
		CUIManager.add_button_event(transform.Find("b_survival").gameObject, this.gameObject, "on_survival");
		CUIManager.add_button_event(transform.Find("bg").gameObject, this.gameObject, "close");
		CUIManager.add_button_event(transform.Find("b_exit").gameObject, this.gameObject, "close");

		stage_img = transform.Find("img").GetComponent<UISprite>();
	}

	public void refresh()
	{
		// The sprite name is fixed, so every refresh sets the same image.
		stage_img.spriteName = "img_stage1";
	}

	public static void show()
	{
		CUIManager.Instance.show(UI_STATE.POPUP_SURVIVAL);
		CUIManager.Instance.get_component<CPopupSurvival>().refresh();
	}

	void on_survival()
	{
		CMirotraApiSender.start_survival(on_survival_started);
	}

	void on_survival_started(GameServer.Models.userdata.SurvivalState survival_state)
	{
		close();
		CGameManager.Instance.on_survival_started(survival_state);
	}

	void close()
	{
		CUIManager.Instance.hide(UI_STATE.POPUP_SURVIVAL);
	}

	void on_backbutton()
	{
		close();
	}
}
