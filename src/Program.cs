/*
 * Runs MainForm as the main window on an STA thread until that window closes.
 */
using System;
using System.Windows.Forms;

namespace CsharpApplication
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}
	}
}
