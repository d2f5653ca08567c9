/*
 * Walks Facebook sign-in, account linking and friend lists through the FB stub, the ServerTest
 * server and the two-button info popup. A test sets server.check_sns_answer, and sometimes
 * link_sns_answer, to the code the server should reply with, then signs in through
 * FacebookLoginManager. It then reads the popup title through Localization and clicks b_yes or
 * b_no through UIEventListener's onClick. Request counts come from server.received_uris under its
 * lock. Success is judged by whether the login scene loads and whether UserAccount.is_logged_in
 * turns true.
 */
using System.Linq;
using Facebook.Unity;
using GameServer.Models.Account;
using GameServer.Models.userdata;
using UnityEngine;
using Xunit;

public class FacebookTests : ServerTest
{
	GameObject popup
	{
		get { return CUIManager.Instance.get_object(UI_STATE.POPUP_MESSAGEBOX_TWOBUTTON_INFO); }
	}

	int received(string uri)
	{
		lock (this.server.received_uris) return this.server.received_uris.Count(u => u == uri);
	}

	void click(string button)
	{
		// Calls the listener's onClick directly with the button object, as a click would pass it.
		GameObject go = this.popup.transform.Find(button).gameObject;
		UIEventListener.Get(go).onClick(go);
	}

	void shows(string popup_key)
	{
		Assert.True(Host.run_until(() => this.popup.activeSelf));
		// The title key is popup_twobutton_info/title@ followed by the case name, so each server
		// answer is identified by its localized title.
		Assert.Equal(Localization.Get("popup_twobutton_info/title@" + popup_key), this.popup.transform.Find("title").GetComponent<UILabel>().text);
	}

	// A new user signs in to Facebook; the server answers the check with the code
	void login_new_session(CheckSnsAck.ErrorCode answer)
	{
		FB.reset();
		start_as_new_user();
		this.server.check_sns_answer = (int)answer;
		// Counting the check requests before signing in lets the wait below demand exactly one
		// more.
		int checks = received("check_sns_account");
		FacebookLoginManager.Instance.initialize();
		FacebookLoginManager.Instance.login(token => { });
		Assert.True(Host.run_until(() => received("check_sns_account") == checks + 1));
	}

	[Fact]
	public void a_new_session_asks_to_link_and_ok_links_updates_the_user_and_loads_login()
	{
		FB.reset();
		start_as_new_user();
		this.server.check_sns_answer = (int)CheckSnsAck.ErrorCode.LinkNewAccount;
		User guest = CDataManager.Instance.user;
		bool initialized = false;
		FacebookLoginManager.Instance.callback_initialized = () => initialized = true;
		FacebookLoginManager.Instance.initialize();
		// initialize is expected to run callback_initialized before it returns.
		Assert.True(initialized && FB.IsInitialized);

		string token = null;
		FacebookLoginManager.Instance.login(t => token = t);
		Assert.Equal(AccessToken.CurrentAccessToken.TokenString, token);
		shows("link_new_account");
		// Linking waits for the yes button; until then no account is logged in.
		Assert.False(UserAccount.is_logged_in());

		click("b_yes");
		Assert.True(Host.run_until(() => CAsyncSceneLoader.exist("login")));
		Assert.False(this.popup.activeSelf);
		// A new user object with the Guest nickname replaces the one created by start_as_new_user.
		Assert.NotSame(guest, CDataManager.Instance.user);
		Assert.Equal("Guest", CDataManager.Instance.user.account.nickname);
		Assert.True(UserAccount.is_logged_in());
	}

	[Theory]
	[InlineData(CheckSnsAck.ErrorCode.AlreadyLinkedOtherStore, "already_linked_other_store", true)]
	[InlineData(CheckSnsAck.ErrorCode.AlreadyLinkedSameStore, "already_linked_same_store", false)]
	[InlineData(CheckSnsAck.ErrorCode.ExistAccount, "exist_account", false)]
	public void ok_links_or_only_goes_back_to_the_login_page_by_the_answer(CheckSnsAck.ErrorCode answer, string popup_key, bool links)
	{
		// The link reply reuses the check code. Only the other-store case is expected to send
		// link_sns_account and end logged in.
		this.server.link_sns_answer = (int)answer;
		login_new_session(answer);
		shows(popup_key);

		click("b_yes");
		Assert.True(Host.run_until(() => CAsyncSceneLoader.exist("login")));
		Assert.Equal(links ? 1 : 0, received("link_sns_account"));
		Assert.Equal(links, UserAccount.is_logged_in());
	}

	[Theory]
	[InlineData(CheckSnsAck.ErrorCode.LinkNewAccount)]
	[InlineData(CheckSnsAck.ErrorCode.AlreadyLinkedOtherStore)]
	[InlineData(CheckSnsAck.ErrorCode.AlreadyLinkedSameStore)]
	[InlineData(CheckSnsAck.ErrorCode.ExistAccount)]
	public void cancel_logs_out_of_facebook_and_stays(CheckSnsAck.ErrorCode answer)
	{
		login_new_session(answer);
		Assert.True(Host.run_until(() => this.popup.activeSelf));
		Assert.True(FB.IsLoggedIn);

		click("b_no");
		// A short run gives any scene load or link request a chance to show up before the negative
		// assertions.
		Host.run_for(0.2f);
		Assert.False(FB.IsLoggedIn);
		Assert.False(this.popup.activeSelf);
		Assert.False(received("link_sns_account") > 0 || CAsyncSceneLoader.exist("login"));
	}

	[Fact]
	public void create_new_account_links_at_once()
	{
		login_new_session(CheckSnsAck.ErrorCode.CreateNewAccount);
		Assert.True(Host.run_until(() => CAsyncSceneLoader.exist("login")));
		Assert.False(this.popup.activeSelf);
		Assert.True(UserAccount.is_logged_in());
	}

	[Fact]
	public void already_yours_does_nothing_then_login_and_initialize_in_that_session_reuse_it()
	{
		login_new_session(CheckSnsAck.ErrorCode.AlreadyLinkedYourAccount);
		// With a limit of 1, this wait must time out: neither a link request nor the popup may
		// appear.
		Assert.False(Host.run_until(() => received("link_sns_account") > 0 || this.popup.activeSelf, 1f));
		Assert.True(FB.IsLoggedIn);

		bool initialized = false;
		FacebookLoginManager.Instance.callback_initialized = () => initialized = true;
		FacebookLoginManager.Instance.initialize();
		Assert.True(initialized);

		string stored = AccessToken.CurrentAccessToken.TokenString, token = null;
		// A second login in the same session should reuse the stored token, and both check
		// requests should carry it as access_token.
		this.server.check_sns_answer = (int)CheckSnsAck.ErrorCode.LinkNewAccount;
		FacebookLoginManager.Instance.login(t => token = t);
		Assert.Equal(stored, token);
		Assert.True(Host.run_until(() => this.popup.activeSelf));
		lock (this.server.received_uris)
			Assert.Equal(new[] { stored, stored }, this.server.received_bodies.Where(b => b["access_token"] != null).Select(b => (string)b["access_token"]));
	}

	static void set_friends(params string[] ids)
	{
		FB.friends.AddRange(ids.Select(id => (id, "name " + id, "http://pic/" + id)));
	}

	[Fact]
	public void friend_load_claims_a_reward_for_each_invited_friend_and_always_calls_back()
	{
		FB.reset();
		start_as_new_user();
		set_friends("f1", "f2", "f3");
		var invited = CDataManager.Instance.user.account.invite_list.list;
		invited.AddRange(new[] { "f1", "f3", "other" }.Select(id => new InvitedFriendInfo() { social_id = id }));

		int loaded = 0;
		FacebookFriendManager.Instance.load(() => loaded++);
		// Not logged in yet, so the stub answers with an error, and the callback still runs once.
		Assert.Equal(1, loaded);	// not logged in: an error reply

		FB.LogInWithReadPermissions();
		FacebookFriendManager.Instance.load(() => loaded++);
		Assert.Equal(2, loaded);
		Assert.Equal(new[] { "f1", "f2", "f3" }, FacebookFriendManager.Instance.userlist.friends.data.Select(f => f.id));
		// The invited ids that are friends, f1 and f3, are removed as their rewards are claimed,
		// which takes two take_invite_reward requests. The id other stays in the list.
		Assert.True(Host.run_until(() => invited.Count == 1));
		Assert.Equal("other", invited[0].social_id);
		Assert.Equal(2, received("take_invite_reward"));
	}

	[Fact]
	public void friend_load_without_an_invite_list_throws_before_the_callback()
	{
		FB.reset();
		start_as_new_user();
		set_friends("f1");
		CDataManager.Instance.user.account.invite_list = null;
		FB.LogInWithReadPermissions();

		bool loaded = false;
		// A null invite_list throws with this message before the callback runs.
		System.Exception e = Assert.ThrowsAny<System.Exception>(() => FacebookFriendManager.Instance.load(() => loaded = true));
		Assert.Equal("Invite list is null.", e.Message);
		Assert.False(loaded);
	}

	[Fact]
	public void invite_load_lists_invitable_friends_and_invite_calls_back_with_the_reply()
	{
		FB.reset();
		start_as_new_user();
		set_friends("f1", "f2");
		FB.LogInWithReadPermissions();

		bool loaded = false;
		FacebookInviteManager.Instance.load(() => loaded = true);
		Assert.True(loaded);
		Assert.Equal(new[] { "f1", "f2" }, FacebookInviteManager.Instance.userlist.invitable_friends.data.Select(f => f.id));

		string reply = null;
		FacebookInviteManager.Instance.invite("me", new[] { "f2" }, r => reply = r);
		Assert.Equal(new[] { "f2" }, Newtonsoft.Json.Linq.JObject.Parse(reply)["to"].Select(t => (string)t));
	}
}
