// Stand-in of the Unity engine (UnityEngine): WWW and WWWForm. The request is made in the constructor,
// synchronously, with HttpClient (which honours the http_proxy setting); file:// is read from disk.
// error is set for a failure or a status that is not 2xx.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string name, string value) => fields.Add(new KeyValuePair<string, string>(name, value));
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string url { get; }
		public byte[] bytes { get; } = new byte[0];
		public string error { get; }
		public bool isDone => true;
		public string text => Encoding.UTF8.GetString(bytes);

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("file://")) { bytes = File.ReadAllBytes(url.Substring(7)); return; }
				using HttpResponseMessage response = form == null ? client.GetAsync(url).Result
					: client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				else bytes = response.Content.ReadAsByteArrayAsync().Result;
			}
			catch (Exception e) { error = (e.InnerException ?? e).Message; }
		}

		// The clip is named after the file; its length is unknown.
		public AudioClip GetAudioClip(bool threeD, bool stream, AudioType type) =>
			new AudioClip(Path.GetFileName(new Uri(url).LocalPath), 0);
	}
}
