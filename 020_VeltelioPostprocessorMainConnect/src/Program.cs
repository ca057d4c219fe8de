using System;
using Veltelio.Postprocessor.Main.Connector;

namespace Veltelio.Postprocessor.Main.Connector64
{
    /// <summary>
    /// Provides the application's starting point.
    /// </summary>
    internal static class Program
    {
        #region Private Methods

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main(String[] a_args)
        {
            // Arguments are forwarded unchanged; this entry point holds no logic of its own, so
            // behaviour changes belong in the shared connector.
            conProgram.Main (a_args);
        }

        #endregion
        
    }// class Program

} // namespace Veltelio.Postprocessor.Main.Connector64
