/*
 * Shows the two-button popup through CUIManager and fills its labels; Awake wires b_no and b_yes
 * to on_no and on_yes by method name. Callers set the static callbacks before show, since close
 * clears both before running the chosen one, which lets a callback open a new box.
 */
using System;
using UnityEngine;

/// <summary>
/// Popup with a title, a message and no/yes buttons. Yes runs callback_positive, no and back run
/// callback_negative; both are cleared after either runs.
/// </summary>
public class CMessageBoxTwoButton : MonoBehaviour
{
	public static Action callback_positive;
	public static Action callback_negative;

	void Awake()
	{
		CUIManager.add_button_event(this.transform.Find("b_no").gameObject, this.gameObject, "on_no");
		CUIManager.add_button_event(this.transform.Find("b_yes").gameObject, this.gameObject, "on_yes");
	}

	public static void show(string title, string msg, string negative_text, string positive_text)
	{
		CUIManager.Instance.show(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON);
		Transform box = CUIManager.Instance.get_component<CMessageBoxTwoButton>().transform;
		box.Find("title").GetComponent<UILabel>().text = title;
		box.Find("msg").GetComponent<UILabel>().text = msg;
		box.Find("b_no/Label").GetComponent<UILabel>().text = negative_text;
		box.Find("b_yes/Label").GetComponent<UILabel>().text = positive_text;
	}

	void on_yes()
	{
		this.close(callback_positive);
	}

	void on_no()
	{
		this.close(callback_negative);
	}

	/// <summary>
	/// Back closes the box as a refusal, running the negative callback just like no.
	/// </summary>
	void on_backbutton()
	{
		this.close(callback_negative);
	}

	void close(Action callback)
	{
		CUIManager.Instance.hide(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON);
		callback_positive = null;
		callback_negative = null;
		// A box shown with no callbacks set just closes.
		if (callback != null)
		{
			callback();
		}
	}
}
