// Stand-in for a browser engine, not a real one. Mono's WebBrowser loads it as its "webkit"
// engine (MONO_BROWSER_ENGINE=webkit, assembly mono-webkit). It fetches each address over
// HTTP(S), keeps a back/forward history and raises the load events that WebBrowser turns into
// Navigating, Navigated and DocumentCompleted; its document knows only its Title and Url.
// It renders nothing.
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Text.RegularExpressions;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;
#pragma warning disable 67

namespace Mono.WebKit
{
	public class WebBrowser : IWebBrowser, INavigation
	{
		List<string> history = new List<string>();
		int current = -1;
		WebClient client;
		IDocument document;

		public bool Load(IntPtr handle, int width, int height) { return true; }
		public bool Initialized { get { return true; } }
		public INavigation Navigation { get { return this; } }
		public IDocument Document { get { return document; } }

		public void Go(string url)
		{
			history.RemoveRange(current + 1, history.Count - current - 1);
			history.Add(url);
			current = history.Count - 1;
			Fetch(url);
		}
		public void Go(string url, LoadFlags flags) { Go(url); }
		public bool Back() { return CanGoBack && Move(-1); }
		public bool Forward() { return CanGoForward && Move(1); }
		public bool CanGoBack { get { return current > 0; } }
		public bool CanGoForward { get { return current < history.Count - 1; } }
		public int HistoryCount { get { return history.Count; } }
		public void Reload() { Fetch(history[current]); }
		public void Reload(ReloadOption option) { Reload(); }
		public void Stop() { if (client != null) client.CancelAsync(); }

		bool Move(int step)
		{
			current += step;
			Fetch(history[current]);
			return true;
		}

		/// <summary>The completion comes back on the UI thread that started the download.</summary>
		void Fetch(string url)
		{
			LoadStartedEventArgs started = new LoadStartedEventArgs(url, "");
			if (LoadStarted != null) LoadStarted(this, started);
			if (started.Cancel) return;
			Stop();
			client = new WebClient { Encoding = Encoding.UTF8 };
			client.DownloadStringCompleted += (s, e) => {
				if (e.Cancelled) return;
				Match title = e.Error == null
					? Regex.Match(e.Result, @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline)
					: Match.Empty;
				document = (IDocument)new Page(url, WebUtility.HtmlDecode(title.Groups[1].Value).Trim()).GetTransparentProxy();
				if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(url));
				if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(url));
			};
			client.DownloadStringAsync(new Uri(url));
		}

		/// <summary>The fetched page as an IDocument that answers Title and Url only.</summary>
		class Page : RealProxy
		{
			string url, title;
			public Page(string url, string title) : base(typeof(IDocument)) { this.url = url; this.title = title; }
			public override IMessage Invoke(IMessage msg)
			{
				IMethodCallMessage call = (IMethodCallMessage)msg;
				if (call.MethodName == "get_Url") return new ReturnMessage(url, null, 0, null, call);
				if (call.MethodName == "get_Title") return new ReturnMessage(title, null, 0, null, call);
				return new ReturnMessage(new NotSupportedException(call.MethodName), call);
			}
		}

		public event LoadStartedEventHandler LoadStarted;
		public event LoadCommitedEventHandler LoadCommited;
		public event LoadFinishedEventHandler LoadFinished;
		public event AlertEventHandler Alert;
		public event ContextMenuEventHandler ContextMenuShown;
		public event CreateNewWindowEventHandler CreateNewWindow;
		public event EventHandler Focus;
		public event NodeEventHandler KeyDown, KeyPress, KeyUp;
		public event NodeEventHandler MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
		public event NavigationRequestedEventHandler NavigationRequested;
		public event ProgressChangedEventHandler ProgressChanged;
		public event SecurityChangedEventHandler SecurityChanged;
		public event StatusChangedEventHandler StatusChanged;

		// Nothing the program needs: Mono calls the first ones, which do nothing here; the rest it never reaches.
		public void Activate() { }
		public void Deactivate() { }
		public void FocusIn(FocusOption focus) { }
		public void FocusOut() { }
		public void Resize(int width, int height) { }
		public void Shutdown() { Stop(); }
		public bool Offline { get; set; }
		public IWindow Window { get { throw new NotSupportedException(); } }
		public void ExecuteScript(string script) { throw new NotSupportedException(); }
		public void Render(byte[] data) { throw new NotSupportedException(); }
		public void Render(string html) { throw new NotSupportedException(); }
		public void Render(string html, string uri, string contentType) { throw new NotSupportedException(); }
		public void Go(int index) { throw new NotSupportedException(); }
		public void Go(int index, bool relative) { throw new NotSupportedException(); }
		public void Home() { throw new NotSupportedException(); }
	}
}
