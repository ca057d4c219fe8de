using System;
using System.Windows.Forms;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    static class guiApplicationProgram
    {
        /// <summary>
        /// Starts the editor: the files named on the command line are opened once the main
        /// window is shown.
        /// </summary>
        [STAThread]
        static void Main(string[] a_args)
        {
            // Arguments are parsed before any form is created.
            uCommandLineParser.Inst.Parse(a_args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new guiMainForm());
        }
    }
}
