// Stand-in for the game server: an HttpListener on 127.0.0.1 answering the client's API uris with JSON made from the request body and a small state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameServerStub
{
	public class Server
	{
		// serverinfo
		public int state;	// 1 = maintenance
		public string begin_date = "";
		public string end_date = "";
		public int google_play_version = 1;

		// survival: seconds until a used ticket comes back
		int survival_refill_seconds = 6 * 3600;

		// tournament
		public int tournament_remain_to_start;
		public int tournament_idx;
		public int tournament_left_to_join;
		public byte tournament_grade = 1;
		public JArray tournament_ranking = new JArray();	// [{nickname, score, rank}]

		// sns (CheckSnsAck.ErrorCode values; 4 = CreateNewAccount)
		public int check_sns_answer = 4;
		public int link_sns_answer = 4;

		public double drone_box_gold = 100;
		public JArray stage_clear_items = new JArray();	// items given by save_stage_progress

		// what was received, in order (lock the list while reading it from another thread)
		public readonly List<string> received_uris = new List<string>();
		public readonly List<JObject> received_bodies = new List<JObject>();

		HttpListener listener;
		Thread thread;
		string host;

		public void start(string prefix)
		{
			this.host = new Uri(prefix).Authority;
			this.listener = new HttpListener();
			this.listener.Prefixes.Add(prefix);
			this.listener.Start();
			this.thread = new Thread(this.loop) { IsBackground = true };
			this.thread.Start();
		}

		// Closes the listener (cutting the requests it holds) and waits for its thread to end.
		public void stop()
		{
			this.listener.Close();
			this.thread.Join(TimeSpan.FromSeconds(5));
		}

		void loop()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = this.listener.GetContext(); }
				catch (Exception) { return; }
				// A reply to a client that has gone, or cut by stop, is dropped.
				try { this.handle(context); }
				catch (Exception) { }
			}
		}

		void handle(HttpListenerContext context)
		{
			string uri = context.Request.Url.AbsolutePath.TrimEnd('/');
			uri = uri.Substring(uri.LastIndexOf('/') + 1);
			string text = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			JObject body = null;
			try { body = text.TrimStart().StartsWith("{") ? JObject.Parse(text) : new JObject(); }
			catch (JsonException) { }
			lock (this.received_uris)
			{
				this.received_uris.Add(uri);
				this.received_bodies.Add(body ?? new JObject());
			}

			// a request the server cannot read fails
			JToken reply = null;
			try { if (body != null) lock (this) reply = this.answer(uri, body); }
			catch (Exception) { }

			context.Response.StatusCode = reply == null ? 400 : 200;
			context.Response.ContentType = "application/json";
			byte[] bytes = Encoding.UTF8.GetBytes(reply == null ? "{}" : reply.ToString(Formatting.None));
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		JToken answer(string uri, JObject body)
		{
			switch (uri)
			{
			case "serverinfo":
				return new JObject { ["state"] = this.state, ["begin_date"] = this.begin_date, ["end_date"] = this.end_date,
					["google_play_version"] = this.google_play_version, ["apple_store_version"] = this.google_play_version,
					["gameserver_host"] = this.host };
			case "start_survival":
			{
				int ticket = (int)body["ticket"], max_ticket = (int)body["max_ticket"], remain_time = (int)body["remain_time"];
				if (ticket <= 0)
					return null;
				return new JObject { ["ticket"] = ticket - 1, ["max_ticket"] = max_ticket,
					["remain_time"] = ticket >= max_ticket || remain_time <= 0 ? this.survival_refill_seconds : remain_time };
			}
			case "cancel_survival":
				return new JObject { ["refill_remain_time"] = (int)body["remain_time"] > 0 ? (int)body["remain_time"] : this.survival_refill_seconds };
			case "change_active_preset":
				return new JValue(body["preset_number"].ToString());
			case "get_next_tournament_info":
				return new JObject { ["remain_to_start"] = this.tournament_remain_to_start };
			case "get_current_joinable_tournament":
				return new JObject { ["tournament_idx"] = this.tournament_idx, ["left_to_join"] = this.tournament_left_to_join };
			case "join_tournament":
				return new JObject { ["grade"] = this.tournament_grade };
			case "get_tournament_ranking_list":
				return new JObject { ["list"] = this.tournament_ranking,
					["userinfo"] = this.tournament_ranking.FirstOrDefault(obj => (string)obj["nickname"] == (string)body["nickname"]) };
			case "save_score":
				return new JObject { ["score"] = body["score"] };
			case "save_stage_progress":
				return new JObject { ["items"] = this.stage_clear_items, ["gold"] = 0 };
			case "check_sns_account":
				return new JObject { ["error_code"] = this.check_sns_answer };
			case "link_sns_account":
				return new JObject { ["error_code"] = this.link_sns_answer, ["user"] = body["user"] };
			case "take_invite_reward":
				return new JValue((string)body["social_id"]);
			case "take_drone_box":
				return new JObject { ["remain_ad_skip_count"] = 0, ["received_items"] = new JArray(), ["gold"] = this.drone_box_gold };
			case "save_achievements":
			case "save_wall":
			case "save_tournament_score":
			case "reward_tournament_ranking":
				return new JValue(body.ToString(Formatting.None));
			}
			return null;
		}
	}
}
