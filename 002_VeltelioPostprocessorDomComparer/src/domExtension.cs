/*
 * Lets comparer commands be run on an IModificationManager by enum value; the extension turns the
 * value into a string and hands it to the manager's string-based ExecuteCommand.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.Dom.ComparerApplication
{
    public enum eComparerModificationCommand
    {
        [Description("comparer new")]
        ComparerNew,
        [Description("comparer update")]
        ComparerUpdate
    }

    public static class domModificationManagerEx
    {
        /// <summary>
        /// Built once for the command enum and shared by every call.
        /// </summary>
        private static domEnumConverter m_idConverter = new domEnumConverter(typeof(eComparerModificationCommand));

        public static void ExecuteCommand(this IModificationManager a_this, eComparerModificationCommand a_eId, params object[] a_parameters)
        {
            // The parameters pass through unchanged.
            a_this.ExecuteCommand(m_idConverter.ConvertToString(a_eId), a_parameters);
        }        
    }
}
