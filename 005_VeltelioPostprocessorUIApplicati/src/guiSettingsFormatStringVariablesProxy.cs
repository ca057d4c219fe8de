using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sStringVariables" of the option file (eSettings): the string variables by id,
    /// each with its id and value as the option file comparer shows them. Setters run the "string
    /// variable id" and "string variable value" commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsFormatStringVariablesProxy : guiSettingsProxyBase
    {
        public guiSettingsFormatStringVariablesProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        public override IEnumerable<PropertyDescriptor> GetItemProperties()
        {
            return Optfile.StringVariableList.Values.OrderBy(a_variable => a_variable.Id).Select(a_variable => (PropertyDescriptor)new guiSettingsItemPropertyDescriptor(
                a_variable.Id, "sStringVariables", typeof(guiStringVariable), null, () => new guiStringVariable(this, a_variable), null));
        }

        /// <summary>
        /// One string variable of the page.
        /// </summary>
        [TypeConverter(typeof(guiObjectConverter))]
        public class guiStringVariable
        {
            private guiSettingsFormatStringVariablesProxy m_page;
            private domStringVariable m_variable;

            public guiStringVariable(guiSettingsFormatStringVariablesProxy a_page, domStringVariable a_variable)
            {
                m_page = a_page;
                m_variable = a_variable;
            }

            [DisplayName("sId")]
            [PropertyOrder(10)]
            public string Id
            {
                get { return m_variable.Id; }
                set { domModificationManagerEx.ExecuteCommand(m_page.Modifier, eModificationCommand.StringVariableId, m_variable, m_variable.Id, value); }
            }

            [DisplayName("sValue")]
            [PropertyOrder(20)]
            public string Value
            {
                get { return m_variable.Value; }
                set { domModificationManagerEx.ExecuteCommand(m_page.Modifier, eModificationCommand.StringVariableValue, m_variable, value); }
            }

            public override string ToString()
            {
                return m_variable.Value;
            }
        }
    }
}
