/*
 * Checks the server status and either blocks play with a popup or hands control back to the
 * caller. get_serverinfo sends one request, and auto_check restarts a coroutine that repeats it
 * every 60 seconds. on_serverinfo handles each reply in order. State 1 shows a maintenance popup
 * whose buttons both quit, and a store version above the client's shows an update popup that opens
 * the store. Otherwise the reply's game server host goes to the API manager and the saved callback
 * runs. Both entry points write the one callback_idle field, so the latest caller's callback
 * serves every later reply.
 */
using UnityEngine;
using System.Collections;

public class CServerInfoManager : MonoBehaviour
{
	private System.Action callback_idle;

	public void get_serverinfo(System.Action callback)
	{
		callback_idle = callback;
		CMirotraApiSender.get_serverinfo(on_serverinfo);
	}

	public void auto_check(System.Action callback)
	{
		callback_idle = callback;
		// Stops any loop from an earlier auto_check on this component, so only one poll runs at a
		// time.
		StopAllCoroutines();
		StartCoroutine(routine_check());
	}

	/// <summary>
	/// Waits 60 seconds before the first poll, then repeats every 60 seconds until stopped; each
	/// poll passes on the callback given to auto_check.
	/// </summary>
	IEnumerator routine_check()
	{
		WaitForSeconds sec = new WaitForSeconds(60.0f);
		while (true) {
			yield return sec;
			get_serverinfo(callback_idle);
		}
	}

	void on_serverinfo(GameServer.Models.Game.ServerInfoAck ack)
	{
		if (ack.state == 1) {
			on_maintenance(ack);
			return;
		}

		int version = ack.google_play_version;

		// Strictly greater: server 12 against client 11 asks for an update, while 11 against 11
		// carries on.
		if (version > CSingletonMonobehaviour<CMirotraApiManager>.Instance.ClientVersion) {
			on_need_update(ack);
			return;
		}

		CSingletonMonobehaviour<CMirotraApiManager>.Instance.set_apiserver_addr(ack.gameserver_host);

		if (callback_idle != null)
			callback_idle();
	}

	void on_maintenance(GameServer.Models.Game.ServerInfoAck ack)
	{
		CMessageBoxOneButton.callback_negative = () =>
		{
			CMirotraUtility.quit();
		};

		CMessageBoxOneButton.callback_positive = () =>
		{
			CMirotraUtility.quit();
		};

		string title = Localization.Get("popup_onebutton/title@server_check");
		string desc = string.Format(Localization.Get("popup_onebutton/txt@server_check"), ack.begin_date, ack.end_date);
		string button_text = Localization.Get("button_ok");
		CMessageBoxOneButton.show(title, desc, button_text);
	}

	void on_need_update(GameServer.Models.Game.ServerInfoAck ack)
	{
		CSingletonMonobehaviour<CLoadingManager>.Instance.hide();

		CMessageBoxOneButton.callback_negative = () => 
		{
			CSingletonMonobehaviour<CGameManager>.Instance.enter_the_store();
		};

		CMessageBoxOneButton.callback_positive = () => 
		{
			CSingletonMonobehaviour<CGameManager>.Instance.enter_the_store();
		};

		string title = Localization.Get("popup_onebutton/title@update");
		string desc = Localization.Get("popup_onebutton/txt@update");
		string button_text = Localization.Get("popup_onebutton/b_ok/Label@update");
		CMessageBoxOneButton.show(title, desc, button_text);
	}
}
