/*
 * Builds a borderless About dialog: a white panel holds the version text, a clickable link and an
 * image button that closes the dialog, all painted over a background image. The form's own
 * MouseDown and MouseMove handlers let the user drag it, and Enter closes it through a hidden OK
 * button.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Properties = lanmelor.Properties;

class AboutForm : Form
{
	Label label;
	LinkLabel linkLabel;
	Button okButton;
	Icon icon;
	PictureBox close2;
	Panel panel;
	Point mousePoint;
	MainForm parent;
	
	public AboutForm()
	{
		parent = (MainForm)Owner;
		this.Icon = Properties.Resources.logo;
		
		icon = new Icon(Properties.Resources.logo,48,48);
		
		AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
		string version = assemblyName.Version.Major + "." + assemblyName.Version.Minor + "." + assemblyName.Version.Build;
		label = new Label(){
			Location = new Point(90,25),
			Size = new Size(160,40),
			TextAlign = ContentAlignment.TopLeft,
			Text = "Project " + version + Environment.NewLine + Environment.NewLine + "Copyright (c) 2013 hanako.",
		};
		string url = "http://sample-blog.example/hanako/";
		linkLabel = new LinkLabel(){
			Location = new Point(90,75),
			Size = new Size(160,20),
			TextAlign = ContentAlignment.TopCenter,
			Text = url,
		};
		// The whole text is one link, and its LinkData carries the target string that
		// linkLabel_LinkClicked reads back.
		linkLabel.Links.Add(0, url.Length, url);
		linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabel_LinkClicked);
		okButton = new Button(){
			Text = "OK", DialogResult = DialogResult.OK,
			Location = new Point(100,110),
		};
		// Size has to be set before the panel is created below, because the panel's size is taken
		// from it: 304x184 gives a 296x139 panel.
		Size = new Size(304, 184);
		Text = "バージョン情報";
		panel = new Panel(){
			BackColor = Color.White,
			Location = new Point(4,28),
			Size = new Size(this.Width - 8, this.Height - 45),
		};
		ControlBox = false;
		BackgroundImage = Properties.Resources.piggbg;
		FormBorderStyle = FormBorderStyle.None;
		StartPosition = FormStartPosition.CenterParent;
		
		// With the 296x139 panel, this places the image at (114, 109) in panel coordinates.
		close2 = new PictureBox(){
			Image = Properties.Resources.close2,
			SizeMode = PictureBoxSizeMode.AutoSize,
			Cursor = Cursors.Hand,
			Location = new Point((panel.Width-68)/2,panel.Height-30),
		};
		close2.MouseHover += (sender,e) => {
			close2.Image = Properties.Resources.close2_;
		};
		close2.MouseLeave += (sender,e) => {
			close2.Image = Properties.Resources.close2;
		};
		close2.MouseClick += (sender,e) => {
			Close();
		};
		
		
		panel.Controls.AddRange(new Control[]{label, linkLabel, close2});
		// The OK button sits behind the panel, out of sight; it is there so that Enter (AcceptButton)
		// closes the dialog.
		this.Controls.AddRange(new Control[]{panel, okButton});
		// The icon is drawn in panel coordinates, to the left of the label text, which starts at x
		// 90.
		panel.Paint += delegate(object s, PaintEventArgs e) {
			PanelDraw(e);
			e.Graphics.DrawIcon(icon,25,20);
		};
		// Only the parts of the form the panel does not cover get these events, so the dialog can
		// be dragged only by the 28 px top band and the thin edges.
		MouseDown += drag_MouseDown;
		MouseMove += drag_MouseMove;
		AcceptButton = okButton;
	}
	
	void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
		linkLabel.LinkVisited = true;
		Process.Start(e.Link.LinkData as string);
	}
	
	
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
	
	void PanelDraw(PaintEventArgs e){
		base.OnPaint(e);
	}
	
}
