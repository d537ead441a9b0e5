/*
 * Creates a form with an empty title and a white panel anchored on all sides. The left button
 * drags the form, and a helper swaps a PictureBox image on hover.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

class OptForm : Form
{
	Point mousePoint;
	Panel panel;
	
	public OptForm()
	{
		Text = "";
		panel = new Panel {
			Location = new Point (2,20),
			Size = new Size (this.Width-4, this.Height-22),
			BackColor = Color.White,
			Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
		};
		this.MouseDown += drag_MouseDown;
		this.MouseMove += drag_MouseMove;
		this.Controls.AddRange(new Control[]{panel});
	}
	
	/// <summary>
	/// Hovering shows img2 and leaving restores img1. The same box is returned so the call can be
	/// chained.
	/// </summary>
	PictureBox add_rollover(PictureBox pb, Image img1, Image img2){
		pb.MouseHover += delegate(object sender, EventArgs e) {
			pb.Image = img2;
		};
		pb.MouseLeave += delegate(object sender, EventArgs e) {
			pb.Image = img1;
		};
		return pb;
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
	
	
	void InitializeComponent()
	{
		this.SuspendLayout();
		// OptForm
		this.ClientSize = new System.Drawing.Size(284, 262);
		this.Name = "OptForm";
		this.Load += new System.EventHandler(this.OptForm_Load);
		this.ResumeLayout(false);

	}
	void OptForm_Load(object sender, EventArgs e)
	{
	
	}
}
