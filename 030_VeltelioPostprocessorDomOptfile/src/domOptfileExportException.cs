/*
 * Exception type for optfile export errors that passes its message and string parameters unchanged
 * to the localised base exception.
 */
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileExportException : uExceptionLocalised
    {
        public domOptfileExportException(string a_msg, params string[] a_params)
            :
            base(a_msg, a_params)
        { }
    }
}
