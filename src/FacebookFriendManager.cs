/*
 * Loads up to 100 of the player's Facebook friends with one Graph API request and claims invite
 * rewards for those the account has invited. load saves the caller's callback and sends the
 * request. on_result deserializes the raw JSON into userlist, logs each friend and calls
 * take_invite_rewards, which sends one reward request per matching friend. The saved callback runs
 * after every reply, whether it succeeded, failed, was cancelled or was null. It is not reached
 * when take_invite_rewards throws on a missing invite list.
 */
using System.Collections.Generic;
using Facebook.Unity;
using JsonFx.Json;
using UnityEngine;
using GameServer.Models.Account;
using System;

public class FacebookFriendManager : CSingletonMonobehaviour<FacebookFriendManager>
{
	public FacebookFriends userlist { get; private set; }

	/// <summary>
	/// Starts as a no-op; load replaces it with the caller's callback before each request.
	/// </summary>
	private System.Action callback_load_finished = () =>
	{ 
	};

	public void load(System.Action callback)
	{
		callback_load_finished = callback;
		FB.API ("me?fields=friends.limit(100).fields(id,name,picture)", HttpMethod.GET, on_result);
	}

	void on_result(IResult result)
	{
		if (result == null)
		{
			Debug.Log("Null Response");
			callback_load_finished();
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
			userlist = JsonReader.Deserialize<FacebookFriends>(result.RawResult);
			for (int i = 0; i < userlist.friends.data.Count; ++i) {
				FacebookUser user = userlist.friends.data[i];
				Debug.LogFormat("{0}, {1}, {2}", user.id, user.name, user.picture.data.url);
			}

			take_invite_rewards();
		}
		else
		{
			Debug.Log("Error");
			Debug.Log("Empty Response");
		}

		callback_load_finished();
	}

	void take_invite_rewards()
	{
		InviteListAck invite_list = CSingletonMonobehaviour<CDataManager>.Instance.user.account.invite_list;

		// Both checks throw, so the account's invite list must be loaded before friends are
		// loaded.
		if (invite_list == null) {
			throw new Exception("Invite list is null.");
		}

		if (invite_list.list == null) {
			throw new Exception("List in Invite list is null.");
		}

		for (int i = 0; i < userlist.friends.data.Count; ++i) {
			FacebookUser user = userlist.friends.data[i];

			// A friend counts only when a list entry's social_id equals the Facebook id exactly;
			// everyone else is skipped.
			if (!invite_list.list.Exists(obj => obj.social_id.Equals(user.id)))
				continue;
			
			// The reply handler is empty, so neither userlist nor the invite list changes here.
			CMirotraApiSender.take_invite_reward(
				social_id: user.id,
				callback: (string social_id) =>
			{
			});
		}
	}
}

/// <summary>
/// Mirrors the reply's JSON shape, a friends object holding a data array, so JsonReader can map it
/// field by field.
/// </summary>
public class FacebookFriends
{
	public Friends friends;

	public class Friends
	{
		public List<FacebookUser> data;
	}
}
