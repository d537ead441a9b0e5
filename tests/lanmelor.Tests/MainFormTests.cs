using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
	[Fact]
	public void RollUpShrinksToBarAndRollDownRestoresHeight()
	{
		using(MainForm f = new MainForm()) {
			f.Show();
			int height = f.Height;
			PictureBox rollImg = Reach.Get<PictureBox>(f, "rollImg");
			PictureBox rollImg2 = Reach.Get<PictureBox>(f, "rollImg2");
			PictureBox dirImg = Reach.Get<PictureBox>(f, "dirImg");
			
			Reach.Click(rollImg);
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
		using(MainForm f = new MainForm())
		using(Graphics g = Graphics.FromImage(new Bitmap(1, 1))) {
			f.Show();
			Size start = f.Size;
			Reach.Call(f, "resizeImg_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
			Reach.Call(f, "resizeImg_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 0, 105, 55, 0));
			
			Assert.Equal(new Size(start.Width + 100, start.Height + 50), f.Size);
			PictureBox closeImg = Reach.Get<PictureBox>(f, "closeImg");
			Assert.Equal(f.Width - 30, closeImg.Left);
			Assert.Equal(closeImg.Left - 24, Reach.Get<PictureBox>(f, "rollImg").Left);
			Assert.Equal(new Point(f.Width - 23, f.Height - 25), Reach.Get<PictureBox>(f, "resizeImg").Location);
			Assert.Equal(new Rectangle(0, 0, f.Width, f.Height), Rectangle.Round(f.Region.GetBounds(g)));

		}
	}
	
	[Fact]
	public void AboutOpensThroughSetPiggwinAndItsCloseButtonClosesIt()
	{
		using(MainForm f = new MainForm()) {
			f.Show();
			AboutForm seen = null;
			PictureBox close = null;
			bool closedByButton = false;
			Timer t = new Timer{Interval = 200};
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
}
