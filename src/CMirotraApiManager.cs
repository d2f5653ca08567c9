using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GameServer.Models.userdata;
using JsonFx.Json;
using UnityEngine;

/// <summary>
/// Sends the API requests over HTTP and hands each reply, parsed, to its callback on the frame loop.
/// "serverinfo" goes to the address in Resources/settings; the rest to the host that serverinfo gave.
/// </summary>
public class CMirotraApiManager : CSingletonMonobehaviour<CMirotraApiManager>
{
	public class Settings
	{
		public string serverinfo_addr;
		public int client_version;
		public string store_url;
	}

	string serverinfo_addr;
	string apiserver_addr;

	public int ClientVersion { get; private set; }

	void Awake()
	{
		TextAsset asset = Resources.Load("settings") as TextAsset;
		Settings settings = JsonReader.Deserialize<Settings>(asset.text);
		this.serverinfo_addr = to_url(settings.serverinfo_addr);
		this.ClientVersion = settings.client_version;
	}

	/// <summary>
	/// Takes "host:port" or a full URL.
	/// </summary>
	public void set_apiserver_addr(string host)
	{
		this.apiserver_addr = to_url(host);
	}

	static string to_url(string host)
	{
		string url = host.Contains("://") ? host : "http://" + host;
		return url.EndsWith("/") ? url : url + "/";
	}

	/// <summary>
	/// The user sent by the server becomes the current user, logged in.
	/// </summary>
	public void update_user(User user)
	{
		user.account.from_server = true;
		CSingletonMonobehaviour<CDataManager>.Instance.user = user;
	}

	public void send<T>(CApiRequest request, Action<T> callback)
	{
		this.StartCoroutine(this.routine_send(request, callback));
	}

	IEnumerator routine_send<T>(CApiRequest request, Action<T> callback)
	{
		string addr = request.uri.Equals("serverinfo") ? this.serverinfo_addr : this.apiserver_addr;
		Dictionary<string, string> headers = new Dictionary<string, string>();
		headers["Content-Type"] = "application/json";
		WWW www = new WWW(addr + request.uri, Encoding.UTF8.GetBytes(request.body), headers);
		yield return www;

		T reply;
		if (!try_parse(request, www, out reply))
		{
			CNetworkErrorManager.on_network_error(request);
			yield break;
		}

		if (callback != null)
			callback(reply);
	}

	static bool try_parse<T>(CApiRequest request, WWW www, out T reply)
	{
		reply = default(T);
		string error = www.error;
		if (string.IsNullOrEmpty(error))
		{
			try
			{
				reply = JsonReader.Deserialize<T>(www.text);
				return reply != null;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
		Debug.LogError(string.Format("api {0} failed: {1}", request.uri, error));
		return false;
	}
}
