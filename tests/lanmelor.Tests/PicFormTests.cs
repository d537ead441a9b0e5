using System;
using System.Drawing;
using System.Globalization;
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
			Assert.Equal(new Size(324, 202), p.Size);
			Assert.Equal("1280x720 / 25.00 %", lb.Text);
			
			Reach.Call(p, "do_doubleClick");
			Assert.Equal(new Size(1284, 742), p.Size);
			Assert.Equal("1280x720 / 100.00 %", lb.Text);
		}
	}
}
