/*
 * Starts the comparer GUI. It parses the command-line arguments into a shared parser, sets the
 * WinForms rendering defaults and keeps culture data current when the user changes locale
 * settings. It then runs the main form's message loop until that form closes.
 */
namespace Veltelio.Postprocessor.UI.ComparerGui
{
	using Veltelio.Postprocessor.Utilities;
	using Microsoft.Win32;
	using System;
	using System.Threading;
	using System.Windows.Forms;

	static class guiComparerProgram
	{
		/// <summary>
		/// Главная точка входа для приложения.
		/// </summary>
		[STAThread]
		static void Main(string[] a_args)
		{
			uCommandLineParser.Inst.Parse(a_args);

			Application.EnableVisualStyles();
			// Both rendering defaults have to be set before any window is created, so they come
			// ahead of the form construction in Application.Run.
			Application.SetCompatibleTextRenderingDefault(false);

			SystemEvents.UserPreferenceChanged += (sender, e) =>
				{
					// Clearing the cached data lets culture-dependent formatting pick up new
					// regional settings without restarting the program.
					if (e.Category == UserPreferenceCategory.Locale)
						Thread.CurrentThread.CurrentCulture.ClearCachedData();
				};

			Application.Run(new guiComparerMainForm());
		}

	}
}
