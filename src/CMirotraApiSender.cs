/*
 * Serializes each call's body with JsonWriter into a CApiRequest and hands it to
 * CMirotraApiManager, which posts it and parses the reply as the callback's type. Calls default to
 * the USER owner; server info and social-account calls use SYSTEM, which changes how
 * CNetworkErrorManager treats a failure. Where a reply changes local data, a wrapping lambda
 * applies the change and then calls the caller's callback, so the change happens only after a
 * reply parsed and never on a failed request.
 */
using System;
using GameServer.Models.Account;
using GameServer.Models.Game;
using GameServer.Models.Ranking;
using GameServer.Models.Tournament;
using GameServer.Models.userdata;
using JsonFx.Json;

/// <summary>
/// One method per server call: builds the request from the current user and the arguments, and
/// applies what the reply changes in the local user before the caller's callback runs.
/// </summary>
public static class CMirotraApiSender
{
	/// <summary>
	/// Read on each use, so a request built later sees a user that was replaced in the meantime.
	/// </summary>
	static User user
	{
		get { return CSingletonMonobehaviour<CDataManager>.Instance.user; }
	}

	static void send<T>(string uri, CApiRequest.REQUEST_OWNER owner, object body, Action<T> callback)
	{
		// The body is serialized right here, so later changes to the user do not alter a request
		// already sent.
		CApiRequest request = new CApiRequest() { uri = uri, request_owner = owner, body = JsonWriter.Serialize(body) };
		CSingletonMonobehaviour<CMirotraApiManager>.Instance.send<T>(request, callback);
	}

	static void send<T>(string uri, object body, Action<T> callback)
	{
		send<T>(uri, CApiRequest.REQUEST_OWNER.USER, body, callback);
	}

	public static void get_serverinfo(Action<ServerInfoAck> callback)
	{
		int client_version = CSingletonMonobehaviour<CMirotraApiManager>.Instance.ClientVersion;
		// Anonymous objects serialize with their member names as JSON keys, here client_version.
		send("serverinfo", CApiRequest.REQUEST_OWNER.SYSTEM, new { client_version }, callback);
	}

	public static void check_sns_account(string access_token, Action<CheckSnsAck> callback)
	{
		send("check_sns_account", CApiRequest.REQUEST_OWNER.SYSTEM, new { access_token }, callback);
	}

	public static void link_sns_account(string access_token, Action<LinkSnsAck> callback)
	{
		// Sends the whole current user alongside the token.
		send("link_sns_account", CApiRequest.REQUEST_OWNER.SYSTEM, new { access_token, user }, callback);
	}

	public static void save_achievements(Achievement achievement, Action<string> callback)
	{
		send("save_achievements", achievement, callback);
	}

	public static void save_score(RankingDefine.MODE mode, int score, Action<ScoreAck> callback)
	{
		send("save_score", new { mode, score }, callback);
	}

	public static void save_stage_progress(Action<StageClearAck> callback)
	{
		send("save_stage_progress", new ClientData(user), callback);
	}

	public static void save_wall()
	{
		// No callback is passed; the manager skips a null callback after the reply parses.
		send<string>("save_wall", new { game_data = user.make_gamedata() }, null);
	}

	public static void start_survival(Action<SurvivalState> callback)
	{
		send("start_survival", user.survival_state, callback);
	}

	public static void cancel_survival(Action<SurvivalCancelAck> callback)
	{
		send("cancel_survival", user.survival_state, (SurvivalCancelAck ack) =>
		{
			// The server's refill time replaces the local countdown before the caller sees the
			// reply.
			user.survival_state.remain_time = ack.refill_remain_time;
			callback(ack);
		});
	}

	public static void change_active_preset(byte preset_number, Action<string> callback)
	{
		send("change_active_preset", new { preset_number }, (string response) =>
		{
			// The active preset changes locally only after the server accepted the switch.
			user.active_preset = preset_number;
			callback(response);
		});
	}

	public static void get_next_tournament_info(Action<TournamentNextAck> callback)
	{
		send("get_next_tournament_info", new { }, callback);
	}

	public static void get_current_joinable_tournament(Action<TournamentJoinableAck> callback)
	{
		send("get_current_joinable_tournament", new { }, callback);
	}

	public static void join_tournament(Action<TournamentJoinAck> callback)
	{
		// The nickname goes under the key nickname, taken from the member name.
		send("join_tournament", new { user.account.nickname }, callback);
	}

	public static void get_tournament_ranking_list(Action<TournamentRankingAck> callback)
	{
		send("get_tournament_ranking_list", new { user.account.nickname }, callback);
	}

	public static void save_tournament_score(int score, Action<string> callback)
	{
		send("save_tournament_score", new { user.account.nickname, score }, callback);
	}

	public static void reward_tournament_ranking(Action<string> callback)
	{
		send("reward_tournament_ranking", new { user.account.nickname }, callback);
	}

	/// <summary>
	/// A rewarded friend leaves the invite list.
	/// </summary>
	public static void take_invite_reward(string social_id, Action<string> callback)
	{
		send("take_invite_reward", new { social_id }, (string response) =>
		{
			user.account.invite_list.remove(social_id);
			callback(response);
		});
	}

	public static void take_drone_box(Action<TakeDroneBoxAck> callback)
	{
		send("take_drone_box", new { }, callback);
	}
}
