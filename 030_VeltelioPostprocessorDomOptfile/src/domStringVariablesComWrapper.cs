/*
 * Exposes the string variable list to COM, forwarding count and key checks and wrapping each
 * returned variable for COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("96D2FF35-B70D-4db2-8A13-4E9ADEC39BE2")]
    [ComDefaultInterface(typeof(IStringVariableListRO))]
    public class domStringVariablesComWrapper : IStringVariableListRO
    {
        private IStringVariableListRO m_string_variables = null;

        public domStringVariablesComWrapper(IStringVariableListRO a_string_variables)
        {
            m_string_variables = a_string_variables;
        }

        #region IStringVariableListRO
        public int Count
        {
            get
            {
                return m_string_variables.Count;
            }
        }

        public IStringVariableRO Get(string key)
        {
            // Each call creates a fresh wrapper, so two lookups of one key return distinct COM
            // objects around the same variable.
            return new domStringVariableComWrapper(m_string_variables.Get(key));
        }

        public bool ContainsKey(string key)
        {
            return m_string_variables.ContainsKey(key);
        }
        #endregion
    }
}
