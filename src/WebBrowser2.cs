using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// A WebBrowser that also raises the engine's NewWindow3 event, which carries the pop-up's
/// address. The event comes from the COM sink connected to the engine in CreateSink.
/// </summary>
class WebBrowser2 : WebBrowser
{
	public delegate void WebBrowserNewWindow3EventHandler(object sender, WebBrowserNewWindow3EventArgs e);
	public event WebBrowserNewWindow3EventHandler NewWindow3;
	
	AxHost.ConnectionPointCookie cookie;
	
	protected override void CreateSink()
	{
		base.CreateSink();
		cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, new WebBrowser2EventSink(this), typeof(DWebBrowserEvents2));
	}
	
	protected override void DetachSink()
	{
		if(cookie != null) {
			cookie.Disconnect();
			cookie = null;
		}
		base.DetachSink();
	}
	
	class WebBrowser2EventSink : DWebBrowserEvents2
	{
		WebBrowser2 browser;
		
		public WebBrowser2EventSink(WebBrowser2 browser)
		{
			this.browser = browser;
		}
		
		public void NewWindow3(ref object pDisp, ref bool cancel, uint dwFlags, string bstrUrlContext, string bstrUrl)
		{
			WebBrowserNewWindow3EventArgs e = new WebBrowserNewWindow3EventArgs(bstrUrl);
			if(browser.NewWindow3 != null) {
				browser.NewWindow3(browser, e);
			}
			cancel = e.Cancel;
		}
	}
}

class WebBrowserNewWindow3EventArgs : CancelEventArgs
{
	public string bstrUrl;
	
	public WebBrowserNewWindow3EventArgs(string bstrUrl)
	{
		this.bstrUrl = bstrUrl;
	}
}
