/*
 * Exposes a string variable to COM through the read-only interface, forwarding both reads to the
 * wrapped object.
 */
using System;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("BB54D09C-F4A6-40DF-9067-80339A1B773B")]
    [ComDefaultInterface(typeof(IStringVariableRO))]
    public class domStringVariableComWrapper : IStringVariableRO
    {
        /// <summary>
        /// Set once in the constructor; every member reads through it, so a null argument fails on
        /// first access.
        /// </summary>
        private IStringVariableRO m_var = null;

        public domStringVariableComWrapper(IStringVariableRO a_var)
        {
            m_var = a_var;
        }

        #region IStringVariableRO
        public string Id
        {
            get
            {
                return m_var.Id;
            }
        }

        public string Value
        {
            get
            {
                return m_var.Value;
            }
        }
        #endregion
    }
}
