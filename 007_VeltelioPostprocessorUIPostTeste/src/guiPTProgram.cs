/*
 * Starts the tester GUI: any argument containing "preview", e.g. "-preview" or even "nopreview",
 * enables preview mode before the main form runs.
 */
using System;
using System.Runtime;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.UI.PostTesterGui
{
	internal static class guiPTProgram
	{
		[STAThread]
		private static void Main(string[] a_args)
		{
			foreach(string s in a_args)
			{
				if(s.Contains("preview"))
					guiPTConfig.Inst.IsPreviewMode = true;
			}

			GCSettings.LatencyMode = GCLatencyMode.Batch;
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new guiMain());
		}
	}
}
