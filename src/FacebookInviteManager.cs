/*
 * Fetches up to 100 invitable Facebook friends and sends game invites as Facebook app requests.
 * load and invite each store a callback in a field and start one SDK call. on_load_result and
 * on_invite_result test the reply in the same order: null, error, cancelled, then a non-empty raw
 * result. Only that last case reaches the stored callback, so any other reply is only logged and
 * the caller hears nothing. A new call replaces the stored callback, so if two requests are
 * pending, both replies go to the latest one.
 */
using Facebook.Unity;
using JsonFx.Json;
using UnityEngine;

public class FacebookInviteManager : CSingletonMonobehaviour<FacebookInviteManager>
{
	public FacebookInvitableFriends userlist { get; private set; }

	private System.Action callback_load_finished = () =>
	{ 
	};

	private System.Action<string> callback_invite_finished = (string result) =>
	{ 
	};

	public void load(System.Action callback)
	{
		callback_load_finished = callback;
		FB.API ("me?fields=invitable_friends.limit(100).fields(id,name,picture)", 
			HttpMethod.GET, 
			on_load_result);
	}

	public void invite(string sender, string[] to, System.Action<string> callback)
	{
		callback_invite_finished = callback;

		// Uses the current account's nickname, so user data must be loaded before invite is
		// called.
		string msg = string.Format("{0} invited you to play LastZombies!", CSingletonMonobehaviour<CDataManager>.Instance.user.account.nickname);

		// Only the message, recipient ids and fixed title vary; filters, exclusions and recipient
		// limit are left unset.
		FB.AppRequest(
			message: msg,
			to: to,
			filters: null,
			excludeIds: null,
			maxRecipients: null,
			data: string.Empty,
			title: "Invite",
			callback: on_invite_result);
	}

	void on_load_result(IResult result)
	{
		if (result == null)
		{
			Debug.Log("Null Response");
			return;
		}

		// Some platforms return the empty string instead of null.
		if (!string.IsNullOrEmpty(result.Error))
		{
			Debug.Log("Error");
			Debug.Log(result.Error);
		}
		else if (result.Cancelled)
		{
			Debug.Log("Cancelled");
			Debug.Log(result.RawResult);
		}
		else if (!string.IsNullOrEmpty(result.RawResult))
		{
			// userlist is replaced only on this path; a failed load keeps the previous list.
			userlist = JsonReader.Deserialize<FacebookInvitableFriends>(result.RawResult);
			for (int i = 0; i < userlist.invitable_friends.data.Count; ++i) {
				FacebookUser user = userlist.invitable_friends.data[i];
				Debug.LogFormat("{0}, {1}, {2}", user.id, user.name, user.picture.data.url);
			}

			callback_load_finished();
		}
		else
		{
			Debug.Log("Error");
			Debug.Log("Empty Response");
		}
	}

	void on_invite_result(IResult result)
	{
		if (result == null)
		{
			Debug.Log("Null Response");
			return;
		}

		// Some platforms return the empty string instead of null.
		if (!string.IsNullOrEmpty(result.Error))
		{
			Debug.Log("Error");
			Debug.Log(result.Error);
		}
		else if (result.Cancelled)
		{
			Debug.Log("Cancelled");
			Debug.Log(result.RawResult);
		}
		else if (!string.IsNullOrEmpty(result.RawResult))
		{
			Debug.Log("Success - invite");
			Debug.Log(result.RawResult);
			// Passes the request's raw JSON on without parsing it.
			callback_invite_finished(result.RawResult);
		}
		else
		{
			Debug.Log("Error");
			Debug.Log("Empty Response");
		}
	}
}
