/*
 * Runs a borderless browser window that draws its own title bar, buttons and rounded outline
 * around an embedded WebBrowser2. The constructor reads saved settings, builds the rollover
 * picture-box buttons, the address combo box and the context menu, wires their events, and starts
 * at the last saved address or the default one. Navigation goes through url_req, and
 * web_DocumentCompleted feeds the address history and window title back in. Dragging the form or
 * its grip changes Location or Size directly, and MainForm_ReWrite then re-places the
 * hand-positioned buttons and rebuilds the rounded Region. Captures copy the browser area out of a
 * PrintWindow image, then save it or open it in a viewer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Media;
using System.Runtime.InteropServices;


class MainForm : Form
{
    /// <summary>
    /// Fields are filled in dependency order: timer exists before any stat call, and closeImg,
    /// lImg, rImg and resizeImg exist before the buttons that are positioned relative to them.
    /// </summary>
    public MainForm()
    {
        piggUrl = lanmelor.Properties.Settings.Default.PiggUrl;
        lastUrl = lanmelor.Properties.Settings.Default.LastUrl;
        capDir  = lanmelor.Properties.Settings.Default.CaptureDir;
        winLocation = lanmelor.Properties.Settings.Default.WinLocation;
            
        // One-second tick that drives the status-clear counter in stat and the Tick handler below.
        timer = new Timer();
        timer.Interval = 1000;
        
        panem = new Label[3];
        conMenu = new ContextMenuStrip();
        conItem = new ToolStripMenuItem[6];

        // Each row pairs a menu caption (column 0) with the address it opens (column 1); the six
        // rows match the six slots of conItem.
        conAry = new string[,] {
           {"マイページ" , "http://mypage.ameba.jp/"},
           {"ピグ"       , "http://pigg.ameba.jp/core/main"},
           {"ピグライフ" , "http://life.pigg.ameba.jp/main"},
           {"ピグアイランド" , "http://island.pigg.ameba.jp/main"},
           {"ピグカフェ", "http://cafe.pigg.ameba.jp/main"},
           {"ピグワールド" , "http://world.pigg.ameba.jp/main"}
        };
       
        // Each handler reads its row with a fixed index, so every item opens the address from its
        // own row.
        conItem[0] = new ToolStripMenuItem(conAry[0, 0]);
        conItem[0].Click += delegate {url_req(conAry[0,1]);};
        conItem[1] = new ToolStripMenuItem(conAry[1, 0]);
        conItem[1].Click += delegate {url_req(conAry[1,1]);};
        conItem[2] = new ToolStripMenuItem(conAry[2, 0]);
        conItem[2].Click += delegate {url_req(conAry[2,1]);};
        conItem[3] = new ToolStripMenuItem(conAry[3, 0]);
        conItem[3].Click += delegate {url_req(conAry[3,1]);};
        conItem[4] = new ToolStripMenuItem(conAry[4, 0]);
        conItem[4].Click += delegate {url_req(conAry[4,1]);};
        conItem[5] = new ToolStripMenuItem(conAry[5, 0]);
        conItem[5].Click += delegate {url_req(conAry[5,1]);};
        conMenu.Items.AddRange(conItem);
        
        conMenu.Items.Add(new ToolStripSeparator());
        
        ToolStripMenuItem conItem_about = new ToolStripMenuItem("バージョン情報...");
        conItem_about.Click += delegate {disp_about();};
        conMenu.Items.Add(conItem_about);

        conMenu.Items.Add(new ToolStripSeparator());

        ToolStripMenuItem conItem_exit = new ToolStripMenuItem("終了");
        conItem_exit.Click += delegate {Close();};
        conMenu.Items.Add(conItem_exit);

            
        ContextMenuStrip = conMenu;
            
        Text = "ypbr4";
            
        Icon = lanmelor.Properties.Resources.logo;

        ControlBox         = false;
        BackgroundImage    = lanmelor.Properties.Resources.piggbg;
        FormBorderStyle    = FormBorderStyle.None;
        Size               = lanmelor.Properties.Settings.Default.WinSize;
        MinimumSize        = new Size(640, 480);
        // A stored location is used only when X + Y is not zero; (0,0) centres the window, and so
        // does (-100,100), since its sum is also zero.
        if(winLocation.X + winLocation.Y != 0) {
            StartPosition      = FormStartPosition.Manual;
            Location           = winLocation;
        } else {
            StartPosition      = FormStartPosition.CenterScreen;
        }
        
        // Both clips are loaded now so a later Play does not wait on loading.
        sp2 = new SoundPlayer();
        sp2.Stream = lanmelor.Properties.Resources.pigg_click2;
        sp2.Load();

        sp_cap = new SoundPlayer();
        sp_cap.Stream = lanmelor.Properties.Resources.cap;
        sp_cap.Load();
        
        // The close button is the only place that writes the settings back; the menu exit item
        // calls Close without saving.
        closeImg          = mk_rollover(Width - 30, 3, lanmelor.Properties.Resources.pigg_close, lanmelor.Properties.Resources.pigg_close_);
        closeImg.Click  += delegate { 
            lanmelor.Properties.Settings.Default.WinSize = this.Size;
            lanmelor.Properties.Settings.Default.WinLocation = this.Location;
            lanmelor.Properties.Settings.Default.LastUrl = cUrl;
            lanmelor.Properties.Settings.Default.Save();
            Close();
        };

        // This grip has no Anchor; MainForm_ReWrite moves it to (Width - 23, Height - 25) after
        // each size change.
        resizeImg = new PictureBox{
            Image             = lanmelor.Properties.Resources.pigg_resize,
            Location          = new Point(Width - 23, Height - 25),
            BackColor         = Color.Transparent,
            SizeMode          = PictureBoxSizeMode.AutoSize,
            Cursor            = Cursors.SizeNWSE
        };

        // The camera and folder icons use Anchor instead, so WinForms keeps them at a fixed
        // distance from the bottom-right corner.
        camImg = new PictureBox{
            Location          = new Point(resizeImg.Left - 25, Height - 25),
            Size              = new Size(16, 16),
            Image             = lanmelor.Properties.Resources.cam1,
            BackColor         = Color.Black,
            SizeMode          = PictureBoxSizeMode.Zoom,
            Anchor            = AnchorStyles.Bottom | AnchorStyles.Right
        };
        camImg = add_rollover(camImg, lanmelor.Properties.Resources.cam1, lanmelor.Properties.Resources.cam2);

        dirImg = new PictureBox{
            Location          = new Point(resizeImg.Left - 50, Height - 24),
            Size              = new Size(14, 14),
            Image             = lanmelor.Properties.Resources.dir1,
            BackColor         = Color.Black,
            SizeMode          = PictureBoxSizeMode.Zoom,
            Anchor            = AnchorStyles.Bottom | AnchorStyles.Right
        };
        dirImg = add_rollover(dirImg, lanmelor.Properties.Resources.dir1, lanmelor.Properties.Resources.dir2);

        lImg              = mk_rollover(6, closeImg.Top, lanmelor.Properties.Resources.pigg_left, lanmelor.Properties.Resources.pigg_left_);
        rImg              = mk_rollover(lImg.Right, lImg.Top, lanmelor.Properties.Resources.pigg_right, lanmelor.Properties.Resources.pigg_right_);
        

        amebaImg          = mk_rollover(rImg.Right, lImg.Top, lanmelor.Properties.Resources.ameba, lanmelor.Properties.Resources.ameba_);
        amebaImg.Visible  = false;

        // The minus and plus buttons sit in the same spot and share one handler; rollImg_Click
        // shows one and hides the other depending on rollFlag.
        rollImg           = mk_rollover(closeImg.Left - 24, 3, lanmelor.Properties.Resources.pigg_minus, lanmelor.Properties.Resources.pigg_minus_);
        rollImg.Click    += new EventHandler(rollImg_Click);

        rollImg2          = mk_rollover(closeImg.Left - 24, 3, lanmelor.Properties.Resources.pigg_plus, lanmelor.Properties.Resources.pigg_plus_);
        rollImg2.Click   += new EventHandler(rollImg_Click);
        
        urlBox            = new ComboBox{
                                Text = piggUrl,
                                Location          = new Point(rImg.Right + 3, 5),
                                Width             = 300,
                                BackColor         = Color.White,
                                ForeColor         = Color.Black,
                                Cursor            = Cursors.IBeam,
                                MaxDropDownItems  = 15};
        urlBox.KeyDown   += new KeyEventHandler(urlBox_KeyDown);

        hogeImg           = mk_rollover(urlBox.Right, 3, lanmelor.Properties.Resources.pigg_hoge, lanmelor.Properties.Resources.pigg_hoge_);
        hogeImg.Visible   = false;
        
        // Starts at y = 30 below the title row and is 35 + 25 pixels shorter than the form,
        // leaving a 25-pixel strip at the bottom for the status label and icons; the four-way
        // anchor makes it follow resizes.
        web               = new WebBrowser2{
                                Location          = new Point(5, 30),
                                Size              = new Size(Width - 10, Height - 35 - 25),
                                Anchor            = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };
        
        

        areaBox = new PictureBox
        {
            Image             = lanmelor.Properties.Resources.piggbg,
            BackColor         = Color.Transparent,
            SizeMode          = PictureBoxSizeMode.Zoom,
            Location          = new Point(5, 30),
            Size              = new Size(Width - 10, Height - 35 - 25),
            Anchor            = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
        };


        area = new Panel
        {
            BackColor = Color.Transparent,
            Location = new Point(0, 30),
            Size = new Size(Width - 10, 100),
            Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
        };
        

        // Placed 5 pixels under the browser and anchored bottom-left, so it stays in the bottom
        // strip.
        statText  = new Label
        {
            Text = "piggに接続します…",
            BackColor   = Color.Transparent,
            ForeColor   = Color.FromArgb(0xff, 0xcc, 0x00),
            Location    = new Point(10, web.Bottom + 5),
            AutoSize    = true,
            Anchor      = AnchorStyles.Bottom | AnchorStyles.Left

        };

            
        Controls.AddRange(new Control[]{
            lImg,
            rImg,
            amebaImg,
            urlBox,
            web,
            rollImg,
            rollImg2,
            closeImg,
            statText,
            resizeImg, 
            hogeImg,
            camImg,
            dirImg
        });

        // The form and the grip each record their own press point in mousePoint; the form handlers
        // move the window, and the grip handlers resize it.
        MouseDown     += new MouseEventHandler(MainForm_MouseDown);
        MouseMove     += new MouseEventHandler(MainForm_MouseMove);
        resizeImg.MouseDown  += new MouseEventHandler(resizeImg_MouseDown);
        resizeImg.MouseMove  += new MouseEventHandler(resizeImg_MouseMove);
        
        // Run once here so the initial rounded Region matches the size read from settings.
        MainForm_ReWrite();
        
        web.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(web_DocumentCompleted);
        web.NewWindow3 += new WebBrowser2.WebBrowserNewWindow3EventHandler(web_NewWindow3);

        // Gives the expand branch of rollImg_Click a height to return to; the collapse branch
        // overwrites it with the current Height.
        rollHeight = Height;
        
        // An empty saved address falls back to the default address.
        url_req(lastUrl == string.Empty ? piggUrl : lastUrl);

        lImg.Click  += delegate {web.GoBack();};
        rImg.Click  += delegate {web.GoForward();};

        web.Navigating += delegate { stat(cUrl); };
        web.Navigated  += delegate { };
        web.NewWindow  += delegate { };

        amebaImg.Click   += new EventHandler(amebaImg_Click);

        // The camera icon shows cam3 while the capture runs; its MouseLeave handler from
        // add_rollover sets it back to cam1.
        camImg.Click     += delegate { camImg.Image = lanmelor.Properties.Resources.cam3; capwin(1);};
        dirImg.Click     += new EventHandler(dirImg_Click);

        // stat resets statCount to 0, so the status text is cleared after about six ticks;
        // stat("") restarts the count, so the clearing then repeats every six seconds.
        timer.Tick       += delegate {statCount++; if(statCount > 5) {stat("");}};
    }
    
    /// <summary>
    /// Win32 call that draws the window with the given handle into a device context; CaptureControl
    /// passes 0 as the flags.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern bool PrintWindow(
    	IntPtr hwnd, IntPtr hDC, UInt32 nFlags
    );
    
    private string piggUrl, lastUrl, capDir, cUrl;
    private Point  mousePoint;
    private Label  statText;
    private PictureBox areaBox;
    private Label[] panem;
    private string[,] conAry;
    /// <summary>
    /// Full height to restore when the window is expanded again; rollFlag is true while the window
    /// is collapsed to its 30-pixel title row.
    /// </summary>
    private int    rollHeight;
    private bool   rollFlag  = false;

    private ComboBox urlBox;
    private PictureBox closeImg;
    private PictureBox resizeImg;
    private PictureBox lImg;
    private PictureBox rImg;
    private PictureBox reloadImg;
    private PictureBox amebaImg;
    private PictureBox rollImg;
    private PictureBox rollImg2;
    private PictureBox hogeImg;
    private PictureBox camImg;
    private PictureBox dirImg;


    private WebBrowser2 web;
    
    private Point      winLocation;

    private SoundPlayer sp1;
    private SoundPlayer sp2;
    private SoundPlayer sp_cap;
    private Timer      timer;
    private int        statCount;
    
    private Panel      panel;
    private Panel      area;



    private ContextMenuStrip conMenu;
    private ToolStripMenuItem[] conItem;


    /// <summary>
    /// Takes the loaded address from web.Url. The address is put at the top of the drop-down
    /// history, the box shows it, and the form title becomes the page title.
    /// </summary>
    private void web_DocumentCompleted(object s, EventArgs e)
    {
        stat("完了");
        cUrl = web.Url.ToString();
        // With MaxDropDownItems at 15, inserting a 16th entry drops the oldest one from the end,
        // so the list keeps at most 15 entries.
        urlBox.Items.Insert(0, cUrl);
        if(urlBox.Items.Count > urlBox.MaxDropDownItems) {
            urlBox.Items.RemoveAt(urlBox.Items.Count - 1);
        }
        urlBox.Text = cUrl;
        Text = web.Document.Title;
    }

    /// <summary>
    /// Cancels the browser's own popup and opens the address in a fresh MainForm instead. The new
    /// form's constructor already starts its saved or default address, and the url_req call here
    /// then sends it to the popup's address.
    /// </summary>
    private void web_NewWindow3(object s, WebBrowserNewWindow3EventArgs e)
    {
        e.Cancel = true;
        MainForm f = new MainForm();
        f.url_req(e.bstrUrl);
        f.Show();
    }

    /// <summary>
    /// Opens the capture folder through the shell when it exists, and otherwise explains that the
    /// first capture creates it.
    /// </summary>
    private void dirImg_Click(object sender, EventArgs e)
    {
        if(Directory.Exists(capDir)) {
            System.Diagnostics.Process.Start(capDir);
            return;
        }
        MessageBox.Show("キャプチャフォルダがみつかりません。\n一度キャプチャすると自動作成されます。", "報告", MessageBoxButtons.OK, MessageBoxIcon.Question);
    }

    private void conMenu_Click(object sender, EventArgs e)
    {
        ContextMenuStrip c = (ContextMenuStrip)sender;
        stat("hoge" + c.SourceControl.Name);
    }

    private void urlBox_KeyDown(object sender, KeyEventArgs e)
    {
        if(e.KeyCode == Keys.Return) {
            // Marks the Enter key as handled so the combo box does not act on it as well as
            // starting navigation.
            e.SuppressKeyPress = true;
            url_req(urlBox.Text);
        }
    }

    private void amebaImg_Click(object sender, EventArgs e)
    {
        stat("アメーバボタン");
        urlBox.Text = piggUrl;
        url_req(urlBox.Text);
    }

    /// <summary>
    /// Sets and repaints the label at once, so the text shows even during a long synchronous step
    /// such as a capture. It also restarts the clear countdown described at the timer's Tick
    /// handler.
    /// </summary>
    private void stat(string msg)
    {
        statCount = 0;
        statText.Text = msg;
        statText.Refresh();
        timer.Start();
    }

    /// <summary>
    /// modeFlag 0 saves a PNG named from the current time; modeFlag 1 opens the image in a viewer
    /// window. The folder step runs in both modes, and a failed create stops only mode 0.
    /// </summary>
    private void capwin(int modeFlag)
    {
        // The folder is created on demand. If that fails, a message is shown; the viewer capture
        // still goes ahead, but nothing is saved.
        if(!Directory.Exists(capDir)) {
            try {
                Directory.CreateDirectory(capDir);
                MessageBox.Show("キャプチャーフォルダを作成しました", "お知らせ");
            } catch {
                MessageBox.Show("キャプチャーフォルダ作成に失敗", "お知らせ");
                if(modeFlag == 0) {return;}
            }
        }
        // A capture at 14:03:09 on 2 March 2024 gives capDir\20240302_140309.png, so two captures
        // in the same second get the same name.
        string fname = Path.Combine(capDir, DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png");
        stat("保存:" + fname);
        sp_cap.Play();
        // The whole borderless form is captured, so the form coordinates web.Left and web.Top
        // locate the browser inside that bitmap.
        Bitmap whole = CaptureControl(this);
        Bitmap bmp   = new Bitmap(web.Width, web.Height);
        Graphics g   = Graphics.FromImage(bmp);
        // Copies the browser rectangle, offset (5,30) for the layout built in the constructor, to
        // the origin of a bitmap the size of the browser.
        Rectangle src  = new Rectangle(web.Left, web.Top, web.Width, web.Height);
        Rectangle dest = new Rectangle(0, 0, src.Width, src.Height);
        g.DrawImage(whole, dest, src, GraphicsUnit.Pixel);
        g.Dispose();
        whole.Dispose();
        if(modeFlag == 0) {
            bmp.Save(fname);
            bmp.Dispose();
            return;
        }
        // In this mode the bitmap is handed to the viewer and not disposed here.
        if(modeFlag == 1) {
            disp_picview(bmp);
        }
    }

    /// <summary>
    /// Toggles between the collapsed 30-pixel title row and the saved full height, swapping the
    /// minus and plus buttons and hiding the folder icon while collapsed.
    /// </summary>
    private void rollImg_Click(object sender, EventArgs e)
    {
        sp2.Play();
        if(rollFlag) {
            // MinimumSize is set before Height in both branches: collapsing lowers it first so a
            // height of 30 is not clamped to 480, and expanding raises it again.
            MinimumSize      = new Size(640, 480);
            Height           = rollHeight;
            rollFlag         = false;
            rollImg.Visible  = true;
            rollImg2.Visible = false;
            dirImg.Visible   = true;
        } else {
            rollHeight       = Height;
            MinimumSize      = new Size(640, 30);
            Height           = 30;
            rollFlag         = true;
            rollImg.Visible  = false;
            rollImg2.Visible = true;
            dirImg.Visible   = false;
        }
        MainForm_ReWrite();
    }

    private string url_req(string url)
    {
        try {
            if(!url.StartsWith("http://") && !url.StartsWith("https://")) {
                url = "http://" + url;
            }
            web.Navigate(url);
        } catch {
        }
        return url;
    }

    private void MainForm_Paint(object sender, PaintEventArgs e)
    {
    }

    /// <summary>
    /// The box is sized to the hover image and centres whichever image is showing, so both states
    /// need to fit that size.
    /// </summary>
    public PictureBox mk_rollover(int x, int y, Image img1, Image img2)
    {
        PictureBox pb = new PictureBox{
            Image             = img1,
            Location          = new Point(x, y),
            BackColor         = Color.Transparent,
            SizeMode          = PictureBoxSizeMode.CenterImage,
            Cursor            = Cursors.Hand,
            Size              = new Size(img2.Width, img2.Height)
        };
        pb = add_rollover(pb, img1, img2);
        return pb;
    }

    /// <summary>
    /// Swaps img2 in while the pointer is over the box and puts img1 back when it leaves; it
    /// returns the same box so calls can be chained.
    /// </summary>
    public PictureBox add_rollover(PictureBox pb, Image img1, Image img2)
    {
        pb.MouseEnter += delegate { pb.Image = img2; };
        pb.MouseLeave += delegate { pb.Image = img1; };
        return pb;
    }

    /// <summary>
    /// Stores the press point in the grip's own coordinates for resizeImg_MouseMove.
    /// </summary>
    private void resizeImg_MouseDown(object sender, MouseEventArgs e)
    {
        if((e.Button & MouseButtons.Left) == MouseButtons.Left) {
            mousePoint = new Point(e.X, e.Y);
        }
    }

    private void resizeImg_MouseMove(object sender, MouseEventArgs e)
    {
        if((e.Button & MouseButtons.Left) == MouseButtons.Left) {
            // MainForm_ReWrite moves the grip by the same amount, so the pointer lands back on the
            // stored point and each move adds only the new offset. Pressing at (5,5) and moving to
            // (15,8) adds 10 to Width and 3 to Height.
            Width  += e.X - mousePoint.X;
            Height += e.Y - mousePoint.Y;
            MainForm_ReWrite();
        }
    }

    /// <summary>
    /// The left button takes precedence: it records the drag start and returns, so the
    /// middle-button save runs only when left is not also pressed.
    /// </summary>
    private void MainForm_MouseDown(object sender, MouseEventArgs e)
    {
        if((e.Button & MouseButtons.Left) == MouseButtons.Left) {
            mousePoint = new Point(e.X, e.Y);
            return;
        }
        if((e.Button & MouseButtons.Middle) == MouseButtons.Middle) {
            capwin(0);
        }
    }

    /// <summary>
    /// Works the same way as the grip: the form moves under the pointer, so the stored press point
    /// stays valid as the drag reference.
    /// </summary>
    private void MainForm_MouseMove(object sender, MouseEventArgs e)
    {
        if((e.Button & MouseButtons.Left) == MouseButtons.Left) {
            Left += e.X - mousePoint.X;
            Top  += e.Y - mousePoint.Y;
        }
    }

    
    /// <summary>
    /// Returns a new bitmap of the control's size filled by PrintWindow; the caller owns it and
    /// must dispose it.
    /// </summary>
    public System.Drawing.Bitmap CaptureControl(System.Windows.Forms.Control ctrl)
	{
		var bmp = new System.Drawing.Bitmap(ctrl.Width, ctrl.Height);
		var g = System.Drawing.Graphics.FromImage(bmp);
		var hdc = g.GetHdc();
		PrintWindow(ctrl.Handle, hdc, 0);
		g.ReleaseHdc(hdc);
		g.Dispose();
		return bmp;
	}
	

    #region LANMELOR_上手

    
    /// <summary>
    /// Re-places the close, roll and grip buttons from the current size and rebuilds the rounded
    /// outline. It must run after every change to Width or Height.
    /// </summary>
    private void MainForm_ReWrite()
    {
        closeImg.Location  = new Point(Width - 30, closeImg.Top);
        rollImg.Location   = new Point(closeImg.Left - 24, closeImg.Top);
        rollImg2.Location  = rollImg.Location;
        resizeImg.Location = new Point(Width - 23, Height - 25);

        // Region clips the borderless form to a rounded rectangle with radius 15. It is rebuilt
        // from the current Width and Height on every call, so a resize that skips this method
        // leaves the old shape. The old Region and the path are released.
        Region oldRegion = this.Region;
        using(System.Drawing.Drawing2D.GraphicsPath gp = GetRoundRect(0, 0, Width, Height, 15)) {
            this.Region = new Region(gp);
        }
        if(oldRegion != null) {oldRegion.Dispose();}
        
        this.Invalidate();
    }

    /// <summary>
    /// Builds the outline clockwise from four quarter arcs; CloseFigure and the joins between arcs
    /// supply the straight edges. For w=640, h=480 and r=15 the 30-pixel arcs sit at (0,0),
    /// (610,0), (610,450) and (0,450).
    /// </summary>
    public System.Drawing.Drawing2D.GraphicsPath GetRoundRect(
        int x, int y, int w, int h,int r
    ) {
        System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
        int dia = r * 2;
        gp.StartFigure();
        gp.AddArc(x      , y,              dia, dia, 180, 90);
        gp.AddArc(x+w-dia, y,              dia, dia, 270, 90);
        gp.AddArc(x+w-dia, y+h-dia,        dia, dia, 0,   90);
        gp.AddArc(x      , y+h-dia,        dia, dia, 90,  90);    
        gp.CloseFigure();

        return gp;
    }

    /// <summary>
    /// Gives another form the same borderless look: background, its own rollover close button that
    /// closes that form, rounded outline and this form as Owner. The width is increased by 2 before
    /// the size and outline are set.
    /// </summary>
    public void set_piggwin(
        Form  f,
        int   w, int h
    ) {
        w +=  2;
        f.ControlBox = false;
        f.BackgroundImage = lanmelor.Properties.Resources.piggbg;
        f.FormBorderStyle = FormBorderStyle.None;
        f.StartPosition = FormStartPosition.CenterParent;
        f.Size = new Size(w, h);
        Image closeimg  = lanmelor.Properties.Resources.pigg_close;
        Image closeimg2 = lanmelor.Properties.Resources.pigg_close_;
        PictureBox closeImg = 
            new PictureBox{Location = new Point(f.Width - 30, 3),
                           Image = closeimg,
                           BackColor = Color.Transparent,
                           SizeMode = PictureBoxSizeMode.CenterImage,
                           Cursor = Cursors.Hand,
                           Size = new Size(closeimg2.Width, closeimg2.Height),
                           Anchor = AnchorStyles.Top | AnchorStyles.Right};
        closeImg = add_rollover(closeImg, closeimg, closeimg2);
        closeImg.Click += delegate {f.Close();};
        f.Controls.Add(closeImg);
                
        // The outline is built once from w and h, so it does not follow later size changes of f.
        f.Region = new Region(GetRoundRect(0, 0, w, h, 15));
        // Owner
        f.Owner  = this;
    }
    #endregion    

    private void conOpt_Click(object sender, EventArgs e)
    {
        OptForm of = new OptForm();
        of.Show();
    }
    
    /// <summary>
    /// The viewer is shown before it receives the image.
    /// </summary>
    private void disp_picview(Image img)
    {
        PicForm pf = new PicForm();
        pf.Show();
        pf.update_img2(img);
    }
    
    /// <summary>
    /// Styles the about box and then shows it modally, so this window waits until it is closed.
    /// </summary>
    private void disp_about()
    {
        AboutForm a = new AboutForm();
        set_piggwin(a, a.Width, a.Height);
        a.ShowDialog();
    }
}
