/*
 * Entry point: it sets up Windows Forms rendering and runs the main menu until that menu closes.
 */
using System;
using System.Windows.Forms;

namespace Test_Forms_Application
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMainMenu());
		}
	}
}
