/*
 * Enables visual styles, then runs the message loop on MainForm until it closes.
 */
using System;
using System.Windows.Forms;

class Program
{
	[STAThread]
	static void Main()
	{
		Application.EnableVisualStyles();
		Application.Run(new MainForm());
	}
}
