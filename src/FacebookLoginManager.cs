/*
 * Sets up the Facebook SDK and login, then ties the Facebook account to the game account on the
 * server. initialize either starts the SDK or, when it is already running, activates the app, and
 * both paths end in callback_initialized. login gives the access token to the caller's callback
 * and then to on_facebook_login_result. That method asks the server how the token relates to the
 * current account. on_check_sns_response then shows a two-button popup, links at once, or only
 * logs. Linking goes through link_sns_account, and two reply codes store the returned user and go
 * back to the login page.
 */
using Facebook.Unity;
using System;
using System.Collections.Generic;
using GameServer.Models.Account; 
using UnityEngine;

public class FacebookLoginManager : CSingletonMonobehaviour<FacebookLoginManager>
{
	private situation login_situation;
	private enum situation { login, login_from_guest }

	/// <summary>
	/// Holds the caller's login callback until the SDK answers; AuthCallback swaps in a no-op after
	/// use, so a later SDK reply cannot reach an old caller.
	/// </summary>
	private System.Action<string> callback_login_result = (string result) =>
	{ 
	};

	/// <summary>
	/// Callers set this before initialize; InitCallback runs it even when the SDK failed to start,
	/// so it cannot be taken as proof of success.
	/// </summary>
	public System.Action callback_initialized = () => { 
	};

	public void initialize()
	{
		if (!FB.IsInitialized) {
			// InitCallback and OnHideUnity are handed to the SDK, which calls InitCallback when
			// setup finishes.
			FB.Init(InitCallback, OnHideUnity);
		} else {
			// Already initialized, signal an app activation App Event
			FB.ActivateApp();

			callback_initialized();
		}
	}

	void already_loggedin()
	{
		Debug.Log("refresh current access token...");

		// Only logs the outcome; login does not wait for this refresh and goes on with the token
		// it already holds.
		FB.Mobile.RefreshCurrentAccessToken((result) => {
			if(result == null) {
				Debug.Log ("result : null.");
				return;
			} 

			if (!string.IsNullOrEmpty(result.RawResult)) {
				Debug.Log ("result : logged in previous.");
				return;
			}

			// Some platforms return the empty string instead of null.
			if (!string.IsNullOrEmpty(result.Error)) {
				Debug.Log ("result : " + result.Error);
			} else if (result.Cancelled) {
				Debug.Log ("cancelled");
			} else if (!string.IsNullOrEmpty(result.RawResult)) {
				Debug.Log ("result : " + result.RawResult);
			} else {
				Debug.Log ("result : Empty response.");
			}
		});
	}

	public void login(System.Action<string> callback)
	{
		login_situation = situation.login;
		callback_login_result = callback;

		// With an existing session no dialog appears: the stored token goes to the caller first,
		// then to the server check, and callback_login_result is not cleared on this path.
		if (FB.IsLoggedIn) {
			already_loggedin();

			callback_login_result(AccessToken.CurrentAccessToken.TokenString);

			// important!
			on_facebook_login_result(AccessToken.CurrentAccessToken.TokenString);
			return;
		} 

		// These read permissions cover the profile, email and the friends field that the friend
		// managers request.
		var perms = new List<string>() { "public_profile", "email", "user_friends" };
		FB.LogInWithReadPermissions(perms, AuthCallback);	
	}

	void AuthCallback(ILoginResult result)
	{
		// On success the caller gets the token, the callback is reset, and the server check runs.
		// On cancel the callback is only reset, so the caller gets no reply at all.
		if (FB.IsLoggedIn) {
			callback_login_result(result.AccessToken.TokenString);
			callback_login_result = (string a) => {
				// clear
			};

			// important!
			on_facebook_login_result(result.AccessToken.TokenString);
		} else {
			Debug.Log("User cancelled login");
			callback_login_result = (string a) => {
				// clear
			};
		}
	}

	void AuthCallbackPublishPermissions(ILoginResult result)
	{
		if (FB.IsLoggedIn) {
			AccessToken aToken = result.AccessToken;
			foreach (string perm in aToken.Permissions) {
				Debug.Log(perm);
			}
		} else {
			Debug.Log("User cancelled login");
		}

		callback_login_result(result.AccessToken.TokenString);
		callback_login_result = (string a) => {
			// clear
		};

		// important!
		on_facebook_login_result(result.AccessToken.TokenString);
	}

	void InitCallback ()
	{
		if (FB.IsInitialized) {
			// Signal an app activation App Event
			FB.ActivateApp();
		} else {
			Debug.Log("Failed to Initialize the Facebook SDK");
		}

		// Runs whether or not FB.IsInitialized is true, so callers continue even after a failed
		// setup.
		callback_initialized();
	}

	void OnHideUnity (bool isGameShown)
	{
	}

	public bool is_loggedin()
	{
		return FB.IsLoggedIn;
	}

	public string get_access_token()
	{
		// Reads the SDK's current token directly, so call it only after a login has succeeded.
		return AccessToken.CurrentAccessToken.TokenString;
	}

	//===============================================================================================
	void on_facebook_login_result(string access_token)
	{
		if (!FB.IsLoggedIn) {
			Debug.Log("User cancelled login");
			return;
		} 

		// The reply is logged with its code and then dispatched by on_check_sns_response.
		CMirotraApiSender.check_sns_account(access_token, 
			(CheckSnsAck response) =>
		{
			print("*** Check sns account ***\n" +response.error_code);
			on_check_sns_response(response);
		});
	}

	void on_check_sns_response(CheckSnsAck response)
	{
		string title = string.Empty;
		string desc = string.Empty;
		string info = string.Empty;
		string negative_text = string.Empty;
		string positive_text = string.Empty;

		// Codes 1 and 2 offer to link, codes 3 and 5 offer a return to the login page, and in all
		// four Cancel logs out of Facebook. Code 4 links at once without asking, 6 only logs, and
		// any other value throws.
		switch(response.error_code) {
		case CheckSnsAck.ErrorCode.LinkNewAccount:
			CMessageBoxTwoButtonInfo.callback_negative = () => 
			{
				FB.LogOut();
			};

			CMessageBoxTwoButtonInfo.callback_positive = () => 
			{
				link_sns_account();
			};

			title = Localization.Get("popup_twobutton_info/title@link_new_account");
			desc = Localization.Get("popup_twobutton_info/txt@link_new_account");
			info = Localization.Get("popup_twobutton_info/info@link_new_account");
			negative_text = Localization.Get("button_cancel");
			positive_text = Localization.Get("button_ok");
			CMessageBoxTwoButtonInfo.show(title, desc, info, negative_text, positive_text);
			break;
		case CheckSnsAck.ErrorCode.AlreadyLinkedOtherStore:
			CMessageBoxTwoButtonInfo.callback_negative = () => 
			{
				FB.LogOut();
			};

			CMessageBoxTwoButtonInfo.callback_positive = () => 
			{
				link_sns_account();
			};

			title = Localization.Get("popup_twobutton_info/title@already_linked_other_store");
			desc = Localization.Get("popup_twobutton_info/txt@already_linked_other_store");
			info = Localization.Get("popup_twobutton_info/info@already_linked_other_store");
			negative_text = Localization.Get("button_cancel");
			positive_text = Localization.Get("button_ok");
			CMessageBoxTwoButtonInfo.show(title, desc, info, negative_text, positive_text);
			break;
		case CheckSnsAck.ErrorCode.AlreadyLinkedSameStore:
			CMessageBoxTwoButtonInfo.callback_negative = () => 
			{
				FB.LogOut();
			};

			CMessageBoxTwoButtonInfo.callback_positive = () => 
			{
				CSingletonMonobehaviour<CGameManager>.Instance.move_to_login_page();
			};

			title = Localization.Get("popup_twobutton_info/title@already_linked_same_store");
			desc = Localization.Get("popup_twobutton_info/txt@already_linked_same_store");
			info = Localization.Get("popup_twobutton_info/info@already_linked_same_store");
			negative_text = Localization.Get("button_cancel");
			positive_text = Localization.Get("button_ok");
			CMessageBoxTwoButtonInfo.show(title, desc, info, negative_text, positive_text);
			break;
		// No popup here: the Facebook account is linked right away.
		case CheckSnsAck.ErrorCode.CreateNewAccount:
			Debug.Log("신규 계정으로 로그인 처리.");
			link_sns_account();
			break;
		case CheckSnsAck.ErrorCode.ExistAccount:
			CMessageBoxTwoButtonInfo.callback_negative = () => 
			{
				FB.LogOut();
			};

			CMessageBoxTwoButtonInfo.callback_positive = () => 
			{
				CSingletonMonobehaviour<CGameManager>.Instance.move_to_login_page();
			};

			title = Localization.Get("popup_twobutton_info/title@exist_account");
			desc = Localization.Get("popup_twobutton_info/txt@exist_account");
			info = Localization.Get("popup_twobutton_info/info@exist_account");
			negative_text = Localization.Get("button_cancel");
			positive_text = Localization.Get("button_ok");
			CMessageBoxTwoButtonInfo.show(title, desc, info, negative_text, positive_text);
			break;
		case CheckSnsAck.ErrorCode.AlreadyLinkedYourAccount:
			Debug.Log("이미 현재 계정과 연결되어 있음.");
			break;
		default:
			throw new Exception(string.Format("check sns error : {0}", response.error_code));
		}
	}

	void link_sns_account()
	{
		// Sends the SDK's current token at the time of the call, which may come after a popup was
		// answered, not the token first checked.
		CMirotraApiSender.link_sns_account(AccessToken.CurrentAccessToken.TokenString,
			on_link_sns_completed);
	}

	void on_link_sns_completed(LinkSnsAck ack)
	{
		// Only AlreadyLinkedOtherStore and CreateNewAccount replace the local user and restart at
		// the login page; any other code is ignored.
		switch (ack.error_code) {
		case CheckSnsAck.ErrorCode.AlreadyLinkedOtherStore:
		case CheckSnsAck.ErrorCode.CreateNewAccount:
			CSingletonMonobehaviour<CMirotraApiManager>.Instance.update_user(ack.user);
			// restart the game
			CSingletonMonobehaviour<CGameManager>.Instance.move_to_login_page();
			break;
		}
	}
}
