using System.Collections;
using GameServer.Models.Account;
using GameServer.Models.userdata;
using UnityEngine;
using DG.Tweening;

public static class CMain
{
	/// <summary>
	/// One-button notice with no title; pressing the button only closes it.
	/// </summary>
	public static void show_notice(string text)
	{
		CMessageBoxOneButton.callback_positive = null;
		CMessageBoxOneButton.callback_negative = null;
		CMessageBoxOneButton.show(string.Empty, text, Localization.Get("button_ok"));
	}

	/// <summary>
	/// After delay, gives the drone box reward to the user and shows it as a label rising from pos,
	/// removed when the rise ends.
	/// </summary>
	public static IEnumerator show_item_up(TakeDroneBoxAck ack, Vector3 pos, float delay)
	{
		yield return new WaitForSeconds(delay);

		User user = CDataManager.Instance.user;
		string text = string.Empty;

		if (ack.gold > 0)
		{
			user.gold += ack.gold;
			text = string.Format("+{0:N0} gold", ack.gold);
			CGameEventNotifier.Instance.on_collect_gold(user.gold);
		}

		if (ack.received_items != null && ack.received_items.Count > 0)
		{
			for (int i = 0; i < ack.received_items.Count; ++i)
			{
				user.items.add(ack.received_items[i]);
			}
			text += string.Format("{0}+{1} item", text.Length > 0 ? "\n" : string.Empty, ack.received_items.Count);
		}

		CGameEventNotifier.Instance.on_get_supply_box();

		GameObject go = new GameObject("item_up");
		go.transform.SetParent(CUIManager.Instance.transform, false);
		go.transform.position = pos;
		go.AddComponent<UILabel>().text = text;
		go.transform.DOMoveY(pos.y + 2.0f, 1.0f).OnComplete(() => UnityEngine.Object.Destroy(go));
	}
}
