// Stand-in for the Facebook SDK: a local sign-in, a Graph API answering from a held friend list, app requests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod { GET }

	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
		AccessToken AccessToken { get; }
	}

	public interface IGraphResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface IAccessTokenRefreshResult : IResult
	{
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string TokenString { get; private set; }
		public IEnumerable<string> Permissions { get; private set; }

		internal AccessToken(string token_string, IEnumerable<string> permissions)
		{
			this.TokenString = token_string;
			this.Permissions = permissions;
		}
	}

	internal class Result : ILoginResult, IGraphResult, IAppRequestResult, IAccessTokenRefreshResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public AccessToken AccessToken { get; set; }
	}

	public static class FB
	{
		// Stand-in only: the signed-in user's friends (empty until a test sets it).
		public static List<(string id, string name, string picture_url)> friends = new List<(string id, string name, string picture_url)>();
		static int request_count;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		// Stand-in only: back to a fresh SDK with no session and no friends.
		public static void reset()
		{
			IsInitialized = false;
			AccessToken.CurrentAccessToken = null;
			friends.Clear();
			request_count = 0;
		}

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
				onInitComplete();
		}

		/// <summary>
		/// Does nothing here, while the SDK logs an app activation event.
		/// </summary>
		public static void ActivateApp()
		{
		}

		/// <summary>
		/// Always signs in at once with a fresh random token and the asked permissions, showing no
		/// dialog and never reporting a cancel or error, as the SDK can.
		/// </summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			AccessToken token = new AccessToken(Guid.NewGuid().ToString("N"), (permissions ?? new string[0]).ToList());
			AccessToken.CurrentAccessToken = token;
			if (callback != null)
				callback(new Result { RawResult = token_json(token), AccessToken = token });
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		// Answers "me?fields=<friends|invitable_friends>.limit(n)..." from the friend list.
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null)
		{
			Result result = new Result();
			Match match = Regex.Match(query, @"^me\?fields=(friends|invitable_friends)\.limit\((\d+)\)");
			if (!IsLoggedIn)
				result.Error = "An active access token must be used to query information about the current user.";
			else if (!match.Success)
				result.Error = "Unsupported query: " + query;
			else
			{
				JArray data = new JArray(friends.Take(int.Parse(match.Groups[2].Value)).Select(f => new JObject(
					new JProperty("id", f.id),
					new JProperty("name", f.name),
					new JProperty("picture", new JObject(new JProperty("data", new JObject(new JProperty("url", f.picture_url))))))));
				result.RawResult = new JObject(new JProperty(match.Groups[1].Value, new JObject(new JProperty("data", data)))).ToString(Formatting.None);
			}
			if (callback != null)
				callback(result);
		}

		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			Result result = new Result();
			// A null to list throws here, while the SDK lets the player pick the recipients in a
			// dialog.
			List<string> recipients = to.ToList();
			if (!IsLoggedIn)
				result.Error = "An active access token must be used to send app requests.";
			else if (recipients.Count == 0)
				result.Cancelled = true;
			else
				result.RawResult = JsonConvert.SerializeObject(new { request = (++request_count).ToString(), to = recipients });
			if (callback != null)
				callback(result);
		}

		public static class Mobile
		{
			public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null)
			{
				Result result = new Result();
				if (IsLoggedIn)
					result.RawResult = token_json(AccessToken.CurrentAccessToken);
				else
					result.Error = "No current access token to refresh.";
				if (callback != null)
					callback(result);
			}
		}

		static string token_json(AccessToken token)
		{
			return JsonConvert.SerializeObject(new { access_token = token.TokenString, granted_permissions = token.Permissions });
		}
	}
}
