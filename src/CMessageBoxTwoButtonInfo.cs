/*
 * Same flow as the two-button popup, but with its own UI state, its own static callbacks and an
 * extra info label under the message. Awake wires b_no and b_yes to on_no and on_yes by method
 * name; callers set callback_positive and callback_negative before show, because close clears both
 * before invoking the chosen one.
 */
using System;
using UnityEngine;

/// <summary>
/// Two-button popup with an extra info line under the message. Yes runs callback_positive, no and
/// back run callback_negative; both are cleared after either runs.
/// </summary>
public class CMessageBoxTwoButtonInfo : MonoBehaviour
{
	public static Action callback_positive;
	public static Action callback_negative;

	void Awake()
	{
		CUIManager.add_button_event(this.transform.Find("b_no").gameObject, this.gameObject, "on_no");
		CUIManager.add_button_event(this.transform.Find("b_yes").gameObject, this.gameObject, "on_yes");
	}

	public static void show(string title, string desc, string info, string negative_text, string positive_text)
	{
		CUIManager.Instance.show(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON_INFO);
		Transform box = CUIManager.Instance.get_component<CMessageBoxTwoButtonInfo>().transform;
		box.Find("title").GetComponent<UILabel>().text = title;
		box.Find("msg").GetComponent<UILabel>().text = desc;
		// The info line is set on every show, so passing an empty string clears text left from an
		// earlier box.
		box.Find("info").GetComponent<UILabel>().text = info;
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

	void on_backbutton()
	{
		this.close(callback_negative);
	}

	void close(Action callback)
	{
		CUIManager.Instance.hide(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON_INFO);
		callback_positive = null;
		callback_negative = null;
		if (callback != null)
		{
			callback();
		}
	}
}
