// Stand-in for UnityEngine.WWW: a real HTTP POST on its own connection; a coroutine that yields it waits until it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		static readonly HttpClient http = new HttpClient() { Timeout = TimeSpan.FromSeconds(10) };

		internal readonly CancellationTokenSource cancel = new CancellationTokenSource();
		internal readonly Task task;

		public string text { get; private set; }
		// Set when the request failed: no connection, an HTTP status of 400 or more, or the timeout.
		public string error { get; private set; }
		public bool isDone { get { return this.task.IsCompleted; } }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			Host.requests.RemoveAll(obj => obj.isDone);
			Host.requests.Add(this);
			this.task = this.post(url, postData, headers);
		}

		async Task post(string url, byte[] data, Dictionary<string, string> headers)
		{
			try
			{
				using (var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = new ByteArrayContent(data) })
				{
					request.Headers.ConnectionClose = true;
					foreach (KeyValuePair<string, string> header in headers)
						if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
							request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);

					using (HttpResponseMessage response = await http.SendAsync(request, this.cancel.Token))
					{
						this.text = await response.Content.ReadAsStringAsync(this.cancel.Token);
						if ((int)response.StatusCode >= 400)
							this.error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				this.error = e.GetBaseException().Message;
			}
		}
	}
}
