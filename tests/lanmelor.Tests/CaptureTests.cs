/*
 * Tests of page capture. Each test puts a red block over the browser's top-left corner, triggers a
 * capture and checks the resulting bitmap: it should have the page area's size and be red inside
 * the block. Settings.Default is shared by every test, so CaptureDir is set for each test and put
 * back to "capture_image" afterwards.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class CaptureTests
{
	/// <summary>A red block over the page area's top-left corner, so the capture has something to show.</summary>
	static MainForm WithRedBlock(out Rectangle page)
	{
		MainForm f = Pages.NewMainForm();
		WebBrowser web = Reach.Get<WebBrowser>(f, "web");
		page = web.Bounds;
		// The block is 100x80 and starts at the browser's own location, so image point (50,40)
		// lies inside it and (150,120) lies outside.
		Panel red = new Panel{BackColor = Color.Red, Location = web.Location, Size = new Size(100, 80)};
		f.Controls.Add(red);
		// Puts the panel above the browser, so it is what shows in the captured area.
		red.BringToFront();
		// Lets the new panel paint before anything is captured.
		Reach.Pump(500);
		return f;
	}
	
	[Fact]
	public void MiddleClickSavesPageAreaAsPngInsideNewCaptureFolder()
	{
		// A GUID-named folder that does not exist yet, so the capture has to create it.
		string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
		lanmelor.Properties.Settings.Default.CaptureDir = dir;
		Rectangle page;
		using(MainForm f = WithRedBlock(out page)) {
			// Closes the notice that the folder was made.
			Timer t = new Timer{Interval = 300};
			// The tick runs while the mouse handler is held up by the notice, and closes every
			// open form that is not a MainForm.
			t.Tick += delegate {
				foreach(Form box in Application.OpenForms.Cast<Form>().Where(o => !(o is MainForm)).ToList()) {
					box.Close();
				}
			};
			t.Start();
			Reach.Call(f, "MainForm_MouseDown", f, new MouseEventArgs(MouseButtons.Middle, 1, 300, 300, 0));
			t.Stop();
		}
		lanmelor.Properties.Settings.Default.CaptureDir = "capture_image";
		
		// Single also checks that exactly one file was written.
		string file = Directory.GetFiles(dir).Single();
		// Eight digits, an underscore, six digits, then .png.
		Assert.Matches(@"^\d{8}_\d{6}\.png$", Path.GetFileName(file));
		using(Bitmap saved = new Bitmap(file)) {
			Assert.Equal(page.Size, saved.Size);
			Assert.Equal(Color.Red.ToArgb(), saved.GetPixel(50, 40).ToArgb());
			Assert.NotEqual(Color.Red.ToArgb(), saved.GetPixel(150, 120).ToArgb());
		}
		Directory.Delete(dir, true);
	}
	
	[Fact]
	public void CameraButtonOpensViewerWithPageArea()
	{
		// An existing folder, so no notice waits for an answer.
		lanmelor.Properties.Settings.Default.CaptureDir = Path.GetTempPath();
		Rectangle page;
		using(MainForm f = WithRedBlock(out page)) {
			Reach.Click(Reach.Get<PictureBox>(f, "camImg"));
			// Exactly one viewer must have opened.
			PicForm viewer = Application.OpenForms.OfType<PicForm>().Single();
			Bitmap img = Reach.Get<Bitmap>(viewer, "img");
			Assert.Equal(page.Size, img.Size);
			Assert.Equal(Color.Red.ToArgb(), img.GetPixel(50, 40).ToArgb());
			viewer.close();
		}
		lanmelor.Properties.Settings.Default.CaptureDir = "capture_image";
	}
	
	[Fact]
	public void DraggedRectangleOpensNewViewerWithThatArea()
	{
		using(PicForm p = new PicForm()) {
			p.Show();
			p.update_img2(new Bitmap(1280, 720));
			Reach.Pump(300);
			// The drag goes from (10,10) to (60,40), a span of 50 by 30, which is the size checked
			// on the new viewer's image.
			p.MyMouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0));
			p.MyMouseMove(null, new MouseEventArgs(MouseButtons.Left, 0, 40, 30, 0));
			p.MyMouseMove(null, new MouseEventArgs(MouseButtons.Left, 0, 60, 40, 0));
			p.MyMouseUp(null, new MouseEventArgs(MouseButtons.Left, 1, 60, 40, 0));
			
			PicForm crop = Application.OpenForms.OfType<PicForm>().Single(o => o != p);
			Assert.Equal(new Size(50, 30), Reach.Get<Image>(crop, "img").Size);
			crop.close();
		}
	}
}
