/*
 * Builds a small fixed-size dialog that reads the running assembly's name and version at
 * construction and shows them in a label above an Ok button. The button closes the form when it is
 * clicked, and Enter does the same.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace CsharpApplication
{
	/// <summary>
	/// Shows the program's name and version.
	/// </summary>
	class About : Form
	{
		public About()
		{
			AssemblyName name=Assembly.GetExecutingAssembly().GetName();
			Label text=new Label();
			text.Location=new Point(12, 12);
			text.Size=new Size(256, 40);
			text.Text=name.Name+"\nVersion "+name.Version;
			Button ok=new Button();
			ok.Location=new Point(96, 60);
			ok.Text="Ok";
			ok.Click+=new EventHandler(this.ok_Click);
			this.Controls.Add(text);
			this.Controls.Add(ok);
			// Makes Enter act as a click on Ok, so the dialog also closes from the keyboard.
			this.AcceptButton=ok;
			this.ClientSize=new Size(280, 96);
			this.FormBorderStyle=FormBorderStyle.FixedDialog;
			this.MaximizeBox=false;
			this.Text="About";
		}

		private void ok_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
