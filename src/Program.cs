/*
 * Sets the Windows Forms rendering defaults, then runs a SpeicherDialog as the main window until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace JalmeRia
{
	static class Program
	{
		/// <summary>
		/// Starts the main window.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			// This must come before any window is created, or Windows Forms throws.
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new SpeicherDialog());
		}
	}
}
