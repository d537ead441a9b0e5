/*
 * Shows one image in a borderless window that can be dragged and resized, with a context menu to
 * switch between fitted and actual size, copy, save, open a folder and close. An image comes in
 * either from a file path through update_img or as an Image through update_img2. The img field is
 * the shared state that sizing, the title, saving and disposal all read. Dragging over the picture
 * draws an inverted frame through MyMouseDown, MyMouseMove and MyMouseUp. On release, trim_img
 * grabs that screen area with BitBlt and opens it in a new PicForm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using Properties = lanmelor.Properties;

class PicForm : Form
{
	/// <summary>
	/// SRCCOPY is the Win32 raster operation that copies source pixels to the destination
	/// unchanged.
	/// </summary>
	const int SRCCOPY = 0x00CC0020;
	const int CAPTUREBLT = 0x40000000;
	[DllImport("user32.dll")]
	static extern IntPtr GetDC(IntPtr hwnd);
	[DllImport("gdi32.dll")]
	static extern int BitBlt(
		IntPtr hDestDC,
		int x,
		int y,
		int nWidth,
		int nHeight,
		IntPtr hSrcDC,
		int xSrc,
		int ySrc,
		int dwRop
	);
	[DllImport("user32.dll")]
	static extern IntPtr ReleaseDC(IntPtr hwnd, IntPtr hdc);
	
	PictureBox pbox;
	Image img;
	string imgPath;
	string imgName;
	Point mousePoint;
	MainForm parent;
	Label lb;
	Panel panel;
	ContextMenuStrip conMenu;
	/// <summary>
	/// Holds the first five menu items in order; the close item is added after a separator.
	/// </summary>
	ToolStripMenuItem[] conItem = new ToolStripMenuItem[5];
	PictureBox cBox;
	PictureBox rBox;
	string capDir = Properties.Settings.Default.CaptureDir;
	bool dclick;
	string defaultDir = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
	
	float zoomRatio = 1.0f;
	Rectangle displayRectahgle;
	
	
    private bool bHaveMouse = false;	// マウスキャプチャー状態
	private bool smallFlag;
    Point ptOriginal = new Point();		// 長方形の起点座標
	Point ptLast = new Point();			// ひとつ前の座標
	Rectangle selectRect = new Rectangle();
	
	public PicForm()
	{
		this.Icon = Properties.Resources.pic;
		
		// １．コンテキストメニュー作成
		conMenu = new ContextMenuStrip();
			// ２．メニュー項目作成
			conItem[0] = new ToolStripMenuItem("縮小");
			// These items set smallFlag before calling do_doubleClick, which acts on the flag and
			// then flips it, so each item picks its mode whatever the current state.
			conItem[0].Click += (s,e)=>{
				smallFlag = false;
				do_doubleClick(); };
			conItem[1] = new ToolStripMenuItem("原寸表示");
			conItem[1].Click += (s,e)=>{
				smallFlag = true;
				do_doubleClick();
			};
			conItem[2] = new ToolStripMenuItem("クリップボードへ");
			conItem[2].Click += to_clipbord;
			conItem[2].ShortcutKeys = Keys.C | Keys.Control;
			
			conItem[3] = new ToolStripMenuItem("名前をつけて保存");
			conItem[3].Click += to_saveas;
			conItem[3].ShortcutKeys = Keys.S | Keys.Control;
			
			conItem[4] = new ToolStripMenuItem("フォルダを開く");
			conItem[4].Click += to_dir;
			conItem[4].ShortcutKeys = Keys.F | Keys.Control;
		// ３．メニュー項目登録
		conMenu.Items.AddRange( conItem );
		conMenu.Items.Add(new ToolStripSeparator());
		
		ToolStripMenuItem conItem_close = new ToolStripMenuItem("閉じる");
		// ４．メニュー項目イベント設定
		conItem_close.Click += delegate(object sender, EventArgs e) {
			close();
		};
		conItem_close.ShortcutKeys = Keys.Q | Keys.Control;
		// ３．メニュー項目登録
		conMenu.Items.Add( conItem_close );

		// ５．表示させるコンテキストメニューを設定
		this.ContextMenuStrip = conMenu;

		
		
		parent = (MainForm)Owner;
		Text = "PicForm";
		ControlBox = false;
		BackgroundImage = Properties.Resources.piggbg;
		FormBorderStyle = FormBorderStyle.None;
		StartPosition = FormStartPosition.CenterParent;
		Size = new Size(400, 280);
		lb = new Label {
			Text = "Capture",
			Location = new Point (3,4),
			Height = 14,
			BackColor = Color.Transparent,
			ForeColor = Color.FromArgb(255,204,0),
			AutoSize = true,
			Font = new Font("Arial",7),
		};
		cBox = new PictureBox {
			Image = Properties.Resources.close16,
			Size = new Size (16,16),
			Location = new Point (this.Right-18,2),
			BackColor = Color.Transparent,
			Anchor = AnchorStyles.Top | AnchorStyles.Right,
			Cursor = Cursors.Hand,
		};
		cBox.MouseUp += (sender,e) => {
			close();
		};
		rBox = new PictureBox {
			Image = Properties.Resources.piggbg,
			Size = new Size (10,10),
			BackColor = Color.Transparent,
			Anchor = AnchorStyles.Bottom | AnchorStyles.Right,
			Cursor = Cursors.SizeNWSE,
		};
		// Sits at the form's bottom-right corner and is anchored there; dragging it resizes the
		// form through resize_MouseMove.
		rBox.Location = new Point (this.Right-rBox.Width,this.Bottom-rBox.Height);
		// The 2 px margins at the sides and bottom and the 20 px top band for the label make up
		// the 4 and 22 pixel allowances added in do_doubleClick.
		panel = new Panel {
			Location = new Point (2,20),
			Size = new Size (this.Width-4, this.Height-22),
			BackColor = Color.White,
			Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
		};
		pbox = new PictureBox{
			Location = new Point (2,20),
			BackColor = Color.LightSlateGray,
			SizeMode = PictureBoxSizeMode.Zoom,
			Dock = DockStyle.Fill,
		};
		panel.Controls.Add(pbox);
		Controls.AddRange(new Control[]{cBox, lb, rBox, panel});
		MouseDown += drag_MouseDown;
		MouseMove += drag_MouseMove;
		lb.MouseDown += drag_MouseDown;
		lb.MouseMove += drag_MouseMove;
		this.DoubleClick += delegate(object s, EventArgs e) {
			do_doubleClick();
		};
		rBox.MouseDown += drag_MouseDown;
		rBox.MouseMove += resize_MouseMove;
		pbox.DoubleClick += delegate(object s, EventArgs e) {
			do_doubleClick();
		};
		pbox.MouseDown += MyMouseDown;
		pbox.MouseMove += MyMouseMove;
		pbox.MouseUp += MyMouseUp;

		bHaveMouse = false;

	}
	
	
	/// <summary>
	/// x and y are screen coordinates. GetDC(IntPtr.Zero) returns the whole-screen DC, and it must
	/// be released after the HDC is handed back. A zero or negative w or h makes the Bitmap
	/// constructor throw before the DC is taken.
	/// </summary>
	public static Bitmap CaptureScreen(int x,int y,int w,int h){
		Bitmap bm = new Bitmap( w, h );
		var srcDC = GetDC(IntPtr.Zero);
		Graphics gfx = Graphics.FromImage(bm);
		IntPtr destDC = gfx.GetHdc();
		// Copies the w by h block at screen position (x, y) into the bitmap, starting at its
		// origin.
		BitBlt(destDC, 0, 0, bm.Width, bm.Height, srcDC, x, y, SRCCOPY);
		gfx.ReleaseHdc(destDC);
		gfx.Dispose();
		ReleaseDC(IntPtr.Zero, srcDC);
		return bm;
	}
	
	
	/// <summary>
	/// Switches between actual size and a fit within 320x320. When smallFlag is set, the form fits
	/// the image exactly plus the 4x22 frame. Otherwise the smaller of the two ratios is used: a
	/// 640x480 image gives 0.5 and 0.667, so v is 0.5 and the form becomes 324x262. An image that
	/// already fits within 320x320 gives a v of at least 1, and the size is left unchanged. img
	/// must be set before any call.
	/// </summary>
	void do_doubleClick(){
		if (smallFlag) {
			Size = new Size(img.Width + 4, img.Height + 22);
		} else {
			double vw = 320.0 / img.Width;
			double vh = 320.0 / img.Height;
			double v = vw < vh ? vw : vh;
			if (v < 1) {
				int w = (int)(img.Width * v);
				int h = (int)(img.Height * v);
				Size = new Size(w + 4, h + 22);
			}
		}
		update_title();
		smallFlag = !smallFlag;
	}
	
	void to_saveas(object sender, EventArgs e) {
		// The default name is the current local time formatted as yyyyMMdd_HHmmss, with a .png
		// extension.
		string defaultFileName = DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png";
		SaveFileDialog sfd = new SaveFileDialog();
		sfd.FileName = defaultFileName;
		sfd.InitialDirectory = defaultDir;
		
		sfd.Filter =
			"PNG(*.png)|*.png|" +
			"JPEG(*.jpg)|*.jpg;*.jpeg;*.jpe;*.jfif|" +
			"GIF(*.gif)|*.gif|" +
			"BMP(*.bmp)|*.bmp;*.dib;*.dle|" +
			"すべてのファイル(*.*)|*.*";
		sfd.Title = "保存先のファイルを選択してください";
		if (sfd.ShowDialog() == DialogResult.OK) {
			// The format follows the chosen name's extension, ignoring case. Any other name,
			// including one chosen under the all-files filter, is saved as PNG.
			ImageFormat fmt = ImageFormat.Png;
			if (Regex.IsMatch(sfd.FileName, @"\.(jpg|jpeg|jpe|jfif)$", RegexOptions.IgnoreCase))
				fmt = ImageFormat.Jpeg;
			else if (Regex.IsMatch(sfd.FileName, @"\.gif$", RegexOptions.IgnoreCase))
				fmt = ImageFormat.Gif;
			else if (Regex.IsMatch(sfd.FileName, @"\.bmp$", RegexOptions.IgnoreCase))
				fmt = ImageFormat.Bmp;
			else if (Regex.IsMatch(sfd.FileName, @"\.ico", RegexOptions.IgnoreCase))
				fmt = ImageFormat.Icon;
			
			img.Save(sfd.FileName, fmt);
		}
	}
	
	
	public void update_img(string path){
		imgPath = path;
		img = Image.FromFile(imgPath);
		// Takes everything after the last backslash as the name shown in the label; a path with no
		// backslash yields the whole string.
		Match match = Regex.Match(imgPath, @"([^\\]+)$");
		imgName = match.Groups[1].Value;
		lb.Text = imgName;
		pbox.Image = img;
	}
	
	public void update_img2(Image image){
		img = image;
		pbox.Image = img;
		// do_doubleClick then shrinks the form to fit and flips smallFlag to true, so the next
		// double-click shows actual size.
		smallFlag = false;
		do_doubleClick();
		update_title();
	}
	
	void update_title(){
		// The zoom scale is the smaller of the two panel-to-image ratios. A 320x240 panel showing
		// a 640x480 image gives 0.5, which "P" formats as a percentage for the current culture.
		float vw = (float) panel.Width / img.Width;
		float vh = (float) panel.Height / img.Height;
		float vv = vw < vh ? vw : vh;
		lb.Text = img.Width + "x" + img.Height + " / " + vv.ToString("P");
	}
	
	void trim_img(Point p1, Point p2){
		int x = p1.X < p2.X ? p1.X : p2.X;
		int y = p1.Y < p2.Y ? p1.Y : p2.Y;
		int right = p1.X > p2.X ? p1.X : p2.X;
		int bottom = p1.Y > p2.Y ? p1.Y : p2.Y;
		int width = right - x;
		int height = bottom - y;
		bool captured = true;
		Bitmap bmp = null;
		// pbox fills the panel and the form has no border, so adding the form and panel offsets
		// turns picture-box points into screen coordinates, just as MyPointToScreen does.
		x += Left + panel.Left;
		y += Top + panel.Top;
		// A zero width or height makes the Bitmap constructor throw, so a drag that ends where it
		// started opens no new window.
		try{
			bmp = CaptureScreen(
				x,
				y,
				width,
				height);
		}catch{
			captured = false;
		}
		// The area is read back from the screen, so it holds what is visible there at the
		// displayed scale, not the pixels of img.
		if(captured){
			PicForm cap2 = new PicForm();
			cap2.Text = imgPath;
			cap2.update_img2(bmp);
			cap2.Show();
		}
	}
	
	public void close(){
		// The PictureBox is given another image before img is disposed, so it is not left holding
		// a disposed image.
		pbox.Image = Properties.Resources.cam1;
		img.Dispose();
		Close();
	}
	
	
	void to_dir(object sender, EventArgs e) {
		Process.Start(capDir);
	}
	
	void to_clipbord(object sender, EventArgs e) {
		Clipboard.SetImage(img);
	}
	
	
	void conItem_del_Click(object sender, EventArgs e) {
		DialogResult result = MessageBox.Show(
				'"' + imgName + "\"\nを削除しますか？",
				"確認",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question
			);
		if (result == DialogResult.Yes) {
			try {
				// Disposing first releases the lock that Image.FromFile holds on the file. The
				// PictureBox is given another image first, as in close().
				pbox.Image = Properties.Resources.cam1;
				img.Dispose();
				File.Delete(imgPath);
			} catch {
				MessageBox.Show(
					"削除に失敗しました。\n" + imgPath, "エラー",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			close();
		}
	}
	
	/// <summary>
	/// mousePoint is in the coordinates of whichever control raised the event. That control moves
	/// with the form, so shifting the form by the difference keeps the cursor over the same spot.
	/// </summary>
	void drag_MouseDown(object sender, MouseEventArgs e){
		if((e.Button & MouseButtons.Left) == MouseButtons.Left){
			this.mousePoint = new Point(e.X, e.Y);
		}
	}
	void drag_MouseMove(object sender, MouseEventArgs e){
		if((e.Button & MouseButtons.Left) == MouseButtons.Left){
			this.Left += e.X - this.mousePoint.X;
			this.Top += e.Y - this.mousePoint.Y;
		}
	}
	/// <summary>
	/// Uses the mousePoint set by drag_MouseDown on rBox. rBox is anchored to the corner, so it
	/// follows the cursor and each event's difference stays small.
	/// </summary>
	void resize_MouseMove(object sender, MouseEventArgs e){
		if((e.Button & MouseButtons.Left) == MouseButtons.Left){
			this.Width += e.X - this.mousePoint.X;
			this.Height += e.Y - this.mousePoint.Y;
			update_title();
		}
	}
	
	
	public void MyMouseDown(object sender, MouseEventArgs e)
    {	
		if ((e.Button & MouseButtons.Right) == MouseButtons.Right
           ||(e.Button & MouseButtons.Left) == MouseButtons.Left) {
            // 起点の設定
            bHaveMouse = true;
            ptOriginal.X = e.X;
            ptOriginal.Y = e.Y;
        	// -1 marks that no frame has been drawn yet for this drag.
        	ptLast.X = -1;
        	ptLast.Y = -1;
        }
    }
	
	Point MyPointToScreen(Point p) {
		int x = p.X + Left + panel.Left;
		int y = p.Y + Top + panel.Top;
		return new Point(x, y);
	}
	
	
	/// <summary>
	/// DrawReversibleFrame inverts screen pixels, so drawing the same rectangle a second time
	/// erases it; the callers rely on this pairing.
	/// </summary>
	void MyDrawReversibleRectangle(Point p1, Point p2)
    {
        // Convert the points to screen coordinates.
		Rectangle rc = new Rectangle();
		p1 = MyPointToScreen(p1);
	    p2 = MyPointToScreen(p2);

		if (p1.X < p2.X) {
			rc.X = p1.X;
			rc.Width = p2.X - p1.X;
		} else {
			rc.X = p2.X;
			rc.Width = p1.X - p2.X;
		}
		if (p1.Y < p2.Y) {
			rc.Y = p1.Y;
			rc.Height = p2.Y - p1.Y;
		} else {
			rc.Y = p2.Y;
			rc.Height = p1.Y - p2.Y;
		}
		selectRect = rc;
        ControlPaint.DrawReversibleFrame(rc, Color.Black, FrameStyle.Dashed);
    }
	
	
	public void MyMouseMove(object sender, MouseEventArgs e) {
		Point ptCurrent = new Point(e.X, e.Y);
		if (bHaveMouse) {
			// The old frame must be erased before ptLast is overwritten, or it could never be
			// drawn away again.
			if (ptLast.X != -1) {
				// 描画を消す
				MyDrawReversibleRectangle(ptOriginal, ptLast);
			}
			// ひとつ前の座標の更新
			ptLast = ptCurrent;
			// 長方形の表示
			MyDrawReversibleRectangle(ptOriginal, ptCurrent);
		}
	}
		
	// マウスのキャプチャを解除
	public void MyMouseUp(object sender, MouseEventArgs e) {
		if (bHaveMouse) {
			bHaveMouse = false;

			// ひとつ前の座標での長方形を消す
			if (ptLast.X != -1) {
				Point ptCurrent = new Point(e.X, e.Y);
				MyDrawReversibleRectangle(ptOriginal, ptLast);
				
				// The crop uses the last point a frame was drawn for, not the release position. If
				// the mouse never moved, ptLast is still -1 and nothing is cropped.
				trim_img(ptOriginal, ptLast);
			}
		}
		// All points are reset to -1 after every release, including releases with no drag in
		// progress.
		ptLast.X = -1;
		ptLast.Y = -1;
		ptOriginal.X = -1;
		ptOriginal.Y = -1;
	}

}
