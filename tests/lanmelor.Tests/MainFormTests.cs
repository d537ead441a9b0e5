/*
 * Tests of MainForm's window behaviour. Each test starts from Pages.NewMainForm, so the form has
 * already loaded the local /start page. The tests drive private handlers and fields through Reach,
 * and wait for each navigation by polling the window title.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
	[Fact]
	public void StartsFramelessRoundedCentredAtDefaultSizeAndOpensLastUrl()
	{
		using(MainForm f = Pages.NewMainForm())
		using(Graphics g = Graphics.FromImage(new Bitmap(1, 1))) {
			Assert.Equal(FormBorderStyle.None, f.FormBorderStyle);
			Assert.Equal(new Size(910, 670), f.Size);
			Assert.Equal(FormStartPosition.CenterScreen, f.StartPosition);
			// The corner point (1,1) is outside the region while (15,15) is inside, so the corners
			// are cut.
			Assert.False(f.Region.IsVisible(1, 1, g));
			Assert.True(f.Region.IsVisible(15, 15, g));
			Assert.Equal(Pages.Root + "start", Reach.Get<ComboBox>(f, "urlBox").Text);
		}
	}
	
	[Fact]
	public void NavigatingShowsPreviousAddressThenStatusClearsAfterSixSeconds()
	{
		using(MainForm f = Pages.NewMainForm()) {
			Label statText = Reach.Get<Label>(f, "statText");
			string shown = null;
			// Records the status text at the moment navigation starts, which should still be the
			// previous address.
			Reach.Get<WebBrowser>(f, "web").Navigating += delegate { shown = statText.Text; };
			Reach.Call(f, "url_req", Pages.Root + "next");
			Pages.WaitForTitle(f, "Page /next");
			Assert.Equal(Pages.Root + "start", shown);
			
			// At 5000 ms the completion text is still shown. At 7500 ms in total it has cleared,
			// so the clearing happens somewhere in between.
			Reach.Pump(5000);
			Assert.Equal("完了", statText.Text);
			Reach.Pump(2500);
			Assert.Equal("", statText.Text);
		}
	}
	
	[Fact]
	public void RollUpShrinksToBarAndRollDownRestoresHeight()
	{
		using(MainForm f = Pages.NewMainForm()) {
			int height = f.Height;
			PictureBox rollImg = Reach.Get<PictureBox>(f, "rollImg");
			PictureBox rollImg2 = Reach.Get<PictureBox>(f, "rollImg2");
			PictureBox dirImg = Reach.Get<PictureBox>(f, "dirImg");
			
			Reach.Click(rollImg);
			// Rolled up, only a 30-pixel bar is left.
			Assert.Equal(30, f.Height);
			Assert.True(rollImg2.Visible);
			Assert.False(rollImg.Visible);
			Assert.False(dirImg.Visible);
			
			Reach.Click(rollImg2);
			Assert.Equal(height, f.Height);
			Assert.True(rollImg.Visible);
			Assert.True(dirImg.Visible);
		}
	}
	
	[Fact]
	public void ResizeGripMovesTopButtonsAndRebuildsRegion()
	{
		using(MainForm f = Pages.NewMainForm())
		using(Graphics g = Graphics.FromImage(new Bitmap(1, 1))) {
			Size start = f.Size;
			// The grip is dragged from (5,5) to (105,55), which adds 100 to the width and 50 to
			// the height.
			Reach.Call(f, "resizeImg_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Reach.Call(f, "resizeImg_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 105, 55, 0));
			
			Assert.Equal(new Size(start.Width + 100, start.Height + 50), f.Size);
			PictureBox closeImg = Reach.Get<PictureBox>(f, "closeImg");
			// The close button sits 30 pixels in from the right edge and the roll button 24 pixels
			// left of it. The grip is 23 and 25 pixels in from the bottom-right corner.
			Assert.Equal(f.Width - 30, closeImg.Left);
			Assert.Equal(closeImg.Left - 24, Reach.Get<PictureBox>(f, "rollImg").Left);
			Assert.Equal(new Point(f.Width - 23, f.Height - 25), Reach.Get<PictureBox>(f, "resizeImg").Location);
			// The rebuilt region covers the whole enlarged form.
			Assert.Equal(new Rectangle(0, 0, f.Width, f.Height), Rectangle.Round(f.Region.GetBounds(g)));
		}
	}
	
	[Fact]
	public void AboutOpensThroughSetPiggwinAndItsCloseButtonClosesIt()
	{
		using(MainForm f = Pages.NewMainForm()) {
			AboutForm seen = null;
			PictureBox close = null;
			bool closedByButton = false;
			Timer t = new Timer{Interval = 200};
			// The tick fires while disp_about has not yet returned, and stops itself so it runs
			// only once. It finds the About form and clicks its first PictureBox.
			t.Tick += delegate {
				t.Stop();
				seen = Application.OpenForms.OfType<AboutForm>().First();
				close = seen.Controls.OfType<PictureBox>().First();
				Reach.Click(close);
				closedByButton = !seen.Visible;
			};
			t.Start();
			Reach.Call(f, "disp_about");
			
			Assert.True(closedByButton);
			Assert.Equal(seen.Width - 30, close.Left);
			Assert.Equal(304 + 2, seen.Width);
			Assert.Same(f, seen.Owner);
		}
	}
	
	[Fact]
	public void TypedAddressGetsSchemeAndCompletedPageTopsHistoryAndTitle()
	{
		using(MainForm f = Pages.NewMainForm()) {
			ComboBox urlBox = Reach.Get<ComboBox>(f, "urlBox");
			urlBox.Text = Pages.Root.Substring("http://".Length) + "a.html";
			Reach.Call(f, "urlBox_KeyDown", urlBox, new KeyEventArgs(Keys.Return));
			Pages.WaitForTitle(f, "Page /a.html");
			
			Assert.Equal("完了", Reach.Get<Label>(f, "statText").Text);
			Assert.Equal(Pages.Root + "a.html", urlBox.Items[0]);
			Assert.Equal(Pages.Root + "a.html", urlBox.Text);
		}
	}
	
	[Fact]
	public void HistoryKeepsTheNewestFifteenPages()
	{
		using(MainForm f = Pages.NewMainForm()) {
			// Sixteen pages are opened but only fifteen are kept: p16 is at index 0, p2 at index
			// 14, and p1 has dropped off.
			for(int i = 1; i <= 16; i++) {
				Reach.Call(f, "url_req", Pages.Root + "p" + i);
				Pages.WaitForTitle(f, "Page /p" + i);
			}
			ComboBox urlBox = Reach.Get<ComboBox>(f, "urlBox");
			Assert.Equal(15, urlBox.Items.Count);
			Assert.Equal(Pages.Root + "p16", urlBox.Items[0]);
			Assert.Equal(Pages.Root + "p2", urlBox.Items[14]);
		}
	}
	
	[Fact]
	public void BackAndForwardButtonsMoveThroughVisitedPages()
	{
		using(MainForm f = Pages.NewMainForm()) {
			Reach.Call(f, "url_req", Pages.Root + "b.html");
			Pages.WaitForTitle(f, "Page /b.html");
			
			// lImg goes back to /start and rImg goes forward again.
			Reach.Click(Reach.Get<PictureBox>(f, "lImg"));
			Pages.WaitForTitle(f, "Page /start");
			Reach.Click(Reach.Get<PictureBox>(f, "rImg"));
			Pages.WaitForTitle(f, "Page /b.html");
		}
	}
	
	[Fact]
	public void EachShortcutRowOpensItsOwnAddress()
	{
		using(MainForm f = Pages.NewMainForm()) {
			WebBrowser web = Reach.Get<WebBrowser>(f, "web");
			string requested = null;
			// Cancelled where the browser is handed the address, so no outside host is reached.
			web.Navigating += (s, e) => { requested = e.Url.ToString(); e.Cancel = true; };
			string[,] conAry = Reach.Get<string[,]>(f, "conAry");
			ToolStripMenuItem[] conItem = Reach.Get<ToolStripMenuItem[]>(f, "conItem");
			// Each of the six rows should request the address in column 1 of its own conAry row.
			for(int i = 0; i < 6; i++) {
				conItem[i].PerformClick();
				Assert.Equal(conAry[i, 1], requested);
			}
		}
	}
	
	[Fact]
	public void CloseButtonSavesWindowAndLastPageForTheNextStart()
	{
		lanmelor.Properties.Settings settings = lanmelor.Properties.Settings.Default;
		using(MainForm f = Pages.NewMainForm()) {
			Reach.Call(f, "url_req", Pages.Root + "last.html");
			Pages.WaitForTitle(f, "Page /last.html");
			f.Location = new Point(40, 50);
			f.Size = new Size(700, 500);
			Reach.Click(Reach.Get<PictureBox>(f, "closeImg"));
			Assert.True(f.IsDisposed);
		}
		// Reload reads back what the close button saved. CaptureDir surviving checks the
		// SettingsSaving hook in Settings.
		settings.Reload();
		Assert.Equal("capture_image", settings.CaptureDir);
		// Not built through Pages.NewMainForm, so the saved LastUrl is left as it is and decides
		// the first page.
		using(MainForm next = new MainForm()) {
			next.Show();
			Pages.WaitForTitle(next, "Page /last.html");
			Assert.Equal(new Point(40, 50), next.Location);
			Assert.Equal(new Size(700, 500), next.Size);
		}
		// Puts settings back to their defaults so later tests do not start at last.html.
		settings.Reset();
	}
	
	[Fact]
	public void PopUpFromEngineIsCancelledAndOpensInNewMainForm()
	{
		using(MainForm f = Pages.NewMainForm()) {
			// The sink CreateSink connects to the engine's DWebBrowserEvents2 (Windows only).
			Type sinkType = typeof(WebBrowser2).GetNestedType("WebBrowser2EventSink", System.Reflection.BindingFlags.NonPublic);
			// Builds the sink around the form's own browser, just as CreateSink does.
			DWebBrowserEvents2 sink = (DWebBrowserEvents2)Activator.CreateInstance(sinkType, Reach.Get<WebBrowser2>(f, "web"));
			object pDisp = null;
			bool cancel = false;
			sink.NewWindow3(ref pDisp, ref cancel, 0, "", Pages.Root + "pop");
			
			// The form's handler set e.Cancel, which the sink copies back into cancel.
			Assert.True(cancel);
			MainForm popup = Application.OpenForms.OfType<MainForm>().Single(o => o != f);
			Pages.WaitForTitle(popup, "Page /pop");
			popup.Close();
		}
	}
}
