/*
 * Lists the option file's initialised parameters as rows of a property grid, in the order of
 * Optfile.Parameters.InitialisedByOrder. GetItemProperties wraps each parameter in a
 * guiSettingsItemPropertyDescriptor whose getter builds a guiInitialisedParameter. That wrapper's
 * properties read the parameter's ParameterValue and send changes through
 * domModificationManagerEx.ExecuteCommand with the page's Modifier.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sInitialisation" of the option file (eSettings): the initialised parameters in
    /// their initialisation order, each with its order, value, first output and notes as the option
    /// file comparer shows them. Setters run the modification commands.
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsInitialisationProxy : guiSettingsProxyBase
    {
        public guiSettingsInitialisationProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        /// <summary>
        /// Each row is named after its parameter. The null setter makes the row itself read-only,
        /// leaving edits to the wrapper's own properties, and the null converter leaves the type's
        /// own converter in use. A new wrapper is built on every read.
        /// </summary>
        public override IEnumerable<PropertyDescriptor> GetItemProperties()
        {
            return Optfile.Parameters.InitialisedByOrder.Select(a_parameter => (PropertyDescriptor)new guiSettingsItemPropertyDescriptor(
                a_parameter.Name, "sInitialisation", typeof(guiInitialisedParameter), null,
                () => new guiInitialisedParameter(this, a_parameter), null));
        }

        /// <summary>
        /// One initialised parameter of the page.
        /// </summary>
        [TypeConverter(typeof(guiObjectConverter))]
        public class guiInitialisedParameter
        {
            private guiSettingsInitialisationProxy m_page;
            private domParameterBase m_parameter;

            public guiInitialisedParameter(guiSettingsInitialisationProxy a_page, domParameterBase a_parameter)
            {
                m_page = a_page;
                m_parameter = a_parameter;
            }

            /// <summary>
            /// The parameter's place among the initialised ones; the others move up or down.
            /// </summary>
            [DisplayName("sInitialisation")]
            [PropertyOrder(10)]
            public int Order
            {
                get { return m_parameter.ParameterValue.InitialisationOrder; }
                set
                {
                    // Passes a snapshot of the current order taken with ToList, together with the
                    // parameter and its new position. For example, moving the third parameter to 1
                    // hands the command the list as it stood before the move.
                    domModificationManagerEx.ExecuteCommand(m_page.Modifier, eModificationCommand.ParameterInitialisationOrder,
                        m_page.Optfile.Parameters.InitialisedByOrder.ToList(), m_parameter, value);
                }
            }

            [DisplayName("sValue")]
            [PropertyOrder(20)]
            public string Value
            {
                // Read-only here; a missing initial value shows as an empty string.
                get { return m_parameter.ParameterValue.InitialValue == null ? string.Empty : m_parameter.ParameterValue.InitialValue.ToString(); }
            }

            [DisplayName("sFirstOutput")]
            [PropertyOrder(30)]
            [TypeConverter(typeof(domEnumConverter))]
            public eProxyBoolean FirstOutput
            {
                get { return m_page.ConvertToSpecialBool(m_parameter.ParameterValue.FirstOutput); }
                // Converted with the page's ConvertToSpecialBool and ConvertToBool, the same pair
                // the page-level yes/no properties use.
                set { domModificationManagerEx.ExecuteCommand(m_page.Modifier, eModificationCommand.ParameterInitialisationFirstOutput, m_parameter, m_page.ConvertToBool(value)); }
            }

            [DisplayName("sNotes")]
            [PropertyOrder(40)]
            public string Notes
            {
                get { return m_parameter.ParameterValue.InitialisationNotes; }
                set { domModificationManagerEx.ExecuteCommand(m_page.Modifier, eModificationCommand.ParameterInitialisationNotes, m_parameter, value); }
            }

            /// <summary>
            /// The row's text is the initial value, or empty when there is none.
            /// </summary>
            public override string ToString()
            {
                return Value;
            }
        }
    }
}
