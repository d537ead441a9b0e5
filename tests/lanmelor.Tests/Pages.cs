using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Serves pages on 127.0.0.1 whose title is "Page " + their path, so no test reaches an outside
/// host. MainForm starts on LastUrl, which points here.
/// </summary>
static class Pages
{
	public static readonly string Root = Start();
	
	static string Start()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		HttpListener server = new HttpListener();
		string root = "http://127.0.0.1:" + port + "/";
		server.Prefixes.Add(root);
		server.Start();
		AsyncCallback serve = null;
		serve = ar => {
			HttpListenerContext c = server.EndGetContext(ar);
			server.BeginGetContext(serve, null);
			byte[] body = Encoding.UTF8.GetBytes("<html><head><title>Page " + c.Request.Url.AbsolutePath + "</title></head></html>");
			c.Response.OutputStream.Write(body, 0, body.Length);
			c.Response.Close();
		};
		server.BeginGetContext(serve, null);
		return root;
	}
	
	public static MainForm NewMainForm()
	{
		lanmelor.Properties.Settings.Default.LastUrl = Root + "start";
		MainForm f = new MainForm();
		f.Show();
		WaitForTitle(f, "Page /start");
		return f;
	}
	
	/// <summary>Pumps the UI until the window shows the page's title (or ten seconds pass).</summary>
	public static void WaitForTitle(Form f, string title)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while(f.Text != title && DateTime.Now < end) {
			Reach.Pump(20);
		}
		Assert.Equal(title, f.Text);
	}
}
