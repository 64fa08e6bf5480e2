// Stand-in for Unity's WWW and WWWForm: real HTTP requests made with System.Net.Http on a background task, started when
// the WWW is made (GET, or a urlencoded form POST); a coroutine that yields a WWW resumes when it is done.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
		public void AddField(string name, int value) { AddField(name, value.ToString()); }
	}

	public class WWW : IDisposable, IWait
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task task;
		string body, failure;
		byte[] data;
		public readonly string url;

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			task = Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
					{
						data = await r.Content.ReadAsByteArrayAsync();
						body = System.Text.Encoding.UTF8.GetString(data);
						if (!r.IsSuccessStatusCode)
							failure = (int)r.StatusCode + " " + r.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					failure = (e.InnerException ?? e).Message;
					body = "";
					data = new byte[0];
				}
			});
		}

		public bool isDone { get { return task.IsCompleted; } }
		public float progress { get { return isDone ? 1 : 0; } }
		/// <summary>Null while running and on success; the status ("404 Not Found") or the failure's message otherwise.</summary>
		public string error { get { return isDone ? failure : null; } }
		public string text { get { return isDone ? body : ""; } }
		public byte[] bytes { get { return isDone ? data : new byte[0]; } }
		bool IWait.Ready { get { return isDone; } }
		public void Dispose() { }
	}
}
