using System;
using UnityEngine;

/// <summary>
/// Popup with a title, a message and one button. The ok button runs callback_positive, the back
/// button callback_negative; both are cleared after either runs.
/// </summary>
public class CMessageBoxOneButton : MonoBehaviour
{
	public static Action callback_positive;
	public static Action callback_negative;

	void Awake()
	{
		CUIManager.add_button_event(this.transform.Find("b_ok").gameObject, this.gameObject, "on_ok");
	}

	public static void show(string title, string msg, string button_text)
	{
		CUIManager.Instance.show(UI_STATE.POPUP_MESSAGEBOX_ONEBUTTON);
		Transform box = CUIManager.Instance.get_component<CMessageBoxOneButton>().transform;
		box.Find("title").GetComponent<UILabel>().text = title;
		box.Find("msg").GetComponent<UILabel>().text = msg;
		box.Find("b_ok/Label").GetComponent<UILabel>().text = button_text;
	}

	void on_ok()
	{
		this.close(callback_positive);
	}

	void on_backbutton()
	{
		this.close(callback_negative);
	}

	/// <summary>
	/// Both callbacks are cleared before the chosen one runs, so a callback may set up the next box.
	/// </summary>
	void close(Action callback)
	{
		CUIManager.Instance.hide(UI_STATE.POPUP_MESSAGEBOX_ONEBUTTON);
		callback_positive = null;
		callback_negative = null;
		if (callback != null)
		{
			callback();
		}
	}
}
