/*
 * Adds to the application base a shared, culture-invariant pattern for one semicolon-separated
 * number pair, optionally followed by a hyphen and a second pair.
 */
namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.Dom.DuctPostImporter;
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Kinematics;
    using Veltelio.Postprocessor.Dom.Optfile;
    using Veltelio.Postprocessor.Dom.Session;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    public abstract partial class domApplicationBase : IApplication, IFileList, IParserProviderOptfile
    {
        /// <summary>
        /// For "3;5-7;9" groups 1 to 4 capture 3, 5, 7 and 9; for "3;5" groups 3 and 4 are
        /// unmatched; the pattern is unanchored, so it also matches inside longer text.
        /// </summary>
        protected static Regex s_reRange = new Regex(@"(\d+)\;(\d+)(?:\-(\d+)\;(\d+))?", RegexOptions.CultureInvariant);
    }
}
