// Stand-in for Android.Webkit (Mono.Android): a WebView that shows local assets, fetched pages and
// given html as text, records the scripts run on its page, and reports loads to its client.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
	public enum ClientError { Unknown = -1, HostLookup = -2, FileNotFound = -14 }

	public class WebSettings
	{
		public bool JavaScriptEnabled { get; set; }
		public bool SaveFormData { get; set; }
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }
		public virtual void OnPageFinished(WebView view, string url) { }
		public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
	}

	public class WebView : View
	{
		const string AssetPrefix = "file:///android_asset/";
		string address, html;
		readonly List<string> scripts = new List<string>();

		public WebView(Context context) : base(context) { }

		internal WebViewClient Client { get; private set; }
		public WebSettings Settings { get; } = new WebSettings();

		public void SetWebViewClient(WebViewClient client) => Client = client;

		public void LoadUrl(string url)
		{
			if (url.StartsWith("javascript:"))
			{
				scripts.Add(url.Substring("javascript:".Length));
				return;
			}
			string page;
			try
			{
				if (url.StartsWith(AssetPrefix)) page = File.ReadAllText(Path.Combine(Phone.AppFolder, "Assets", url.Substring(AssetPrefix.Length)));
				else using (var client = new WebClient()) page = client.DownloadString(url);
			}
			catch (Exception ex)
			{
				Client?.OnReceivedError(this, url.StartsWith(AssetPrefix) ? ClientError.FileNotFound : ClientError.HostLookup, ex.Message, url);
				return;
			}
			Show(url, page);
			Client?.OnPageFinished(this, url);
		}

		/// <summary>
		/// Mime type, encoding and history URL are ignored, and no client callback runs, while
		/// Android's WebView reports OnPageFinished for such a load too.
		/// </summary>
		public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl) => Show(baseUrl, data);

		void Show(string url, string page)
		{
			address = url;
			html = page;
			scripts.Clear();
		}

		internal override string Describe() =>
			html == null ? null : "page: " + address + "\n" + Phone.DescribePage(html) + (scripts.Count > 0 ? "\nscripts run: " + string.Join(" ", scripts) : "");
	}
}
