/*
 * Tests of the PicForm image viewer: fitting and zoom, the zoom label, copying, saving, closing,
 * moving and resizing. Viewer() opens a viewer that holds a blank 640x480 bitmap. The culture is
 * fixed to invariant so the percentages in the label use a dot.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class PicFormTests
{
	[Fact]
	public void ViewerFitsImageAndDoubleClickTogglesFullSize()
	{
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		using(PicForm p = new PicForm()) {
			p.Show();
			p.update_img2(new Bitmap(1280, 720));
			Label lb = Reach.Get<Label>(p, "lb");
			// The 1280x720 image is fitted at 25 %, which is 320x180. The form adds 4 to that
			// width and 22 to that height.
			Assert.Equal(new Size(324, 202), p.Size);
			Assert.Equal("1280x720 / 25.00 %", lb.Text);
			
			Reach.Call(p, "do_doubleClick");
			// At full size the same margins hold: 1280+4 by 720+22.
			Assert.Equal(new Size(1284, 742), p.Size);
			Assert.Equal("1280x720 / 100.00 %", lb.Text);
		}
	}
	
	static PicForm Viewer()
	{
		PicForm p = new PicForm();
		p.Show();
		p.update_img2(new Bitmap(640, 480));
		return p;
	}
	
	[Fact]
	public void CopyPutsImageOnClipboard()
	{
		using(PicForm p = Viewer()) {
			// Text is put on the clipboard first, so ContainsImage starts out false and only the
			// copy can make it true.
			Clipboard.SetText("text");
			Assert.False(Clipboard.ContainsImage());
			Reach.Call(p, "to_clipbord", null, EventArgs.Empty);
			// Mono's clipboard tells that it holds an image but does not hand it back in-process.
			Assert.True(Clipboard.ContainsImage());
		}
	}
	
	/// <summary>Answers the save dialog with the given name, as a user typing it and pressing Save.</summary>
	static void SaveAs(PicForm p, string file)
	{
		System.Windows.Forms.Timer t = new System.Windows.Forms.Timer{Interval = 300};
		// The tick fires while to_saveas is showing the dialog, which is the first open form that
		// is not a PicForm.
		t.Tick += delegate {
			t.Stop();
			Form dialog = Application.OpenForms.Cast<Form>().First(f => !(f is PicForm));
			// The name box is told apart from the file-type box by its text: it ends in .png but
			// does not start with "PNG".
			dialog.Controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".png") && !c.Text.StartsWith("PNG")).Text = file;
			dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
		};
		t.Start();
		Reach.Call(p, "to_saveas", null, EventArgs.Empty);
	}
	
	[Fact]
	public void SaveAsPicksFormatFromExtensionAndPngOtherwise()
	{
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		Directory.CreateDirectory(dir);
		using(PicForm p = Viewer()) {
			// An upper-case JPEG extension, a gif extension, and an unknown .dat extension that
			// should fall back to PNG.
			SaveAs(p, Path.Combine(dir, "a.JPEG"));
			SaveAs(p, Path.Combine(dir, "b.gif"));
			SaveAs(p, Path.Combine(dir, "c.dat"));
		}
		using(Image a = Image.FromFile(Path.Combine(dir, "a.JPEG")))
		using(Image b = Image.FromFile(Path.Combine(dir, "b.gif")))
		using(Image c = Image.FromFile(Path.Combine(dir, "c.dat"))) {
			Assert.Equal(ImageFormat.Jpeg, a.RawFormat);
			Assert.Equal(ImageFormat.Gif, b.RawFormat);
			Assert.Equal(ImageFormat.Png, c.RawFormat);
		}
		Directory.Delete(dir, true);
	}
	
	[Fact]
	public void CloseBoxClosesViewer()
	{
		PicForm p = Viewer();
		PictureBox cBox = Reach.Get<PictureBox>(p, "cBox");
		// Releasing the mouse on the close box is enough to dispose the viewer.
		Reach.Call(cBox, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
		Assert.True(p.IsDisposed);
	}
	
	[Fact]
	public void TitleDragMovesAndGripResizeUpdatesZoomLabel()
	{
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		using(PicForm p = Viewer()) {
			Point start = p.Location;
			// Dragging the title from (50,5) to (80,25) moves the form by 30 and 20.
			Reach.Call(p, "drag_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 50, 5, 0));
			Reach.Call(p, "drag_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 80, 25, 0));
			Assert.Equal(new Point(start.X + 30, start.Y + 20), p.Location);
			
			// Fitted to 320x240 (50 %); the grip adds 320x240 more.
			Reach.Call(p, "drag_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			// drag_MouseDown records the start point (5,5) that resize_MouseMove measures from, so
			// moving to (325,245) adds 320x240. That brings the image to 640x480, which is 100 %.
			Reach.Call(p, "resize_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 325, 245, 0));
			Assert.Equal("640x480 / 100.00 %", Reach.Get<Label>(p, "lb").Text);
		}
	}
}
