using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.UI.ApplicationGui.Properties;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Settings page "sStringVariables" of the option file (eSettings): the string variables by id,
    /// each with its id and value as the option file comparer shows them. Setters run the "string
    /// variable id" and "string variable value" commands; the grid's context menu adds a variable
    /// and deletes the selected one ("string variable add", "string variable remove").
    /// </summary>
    [TypeConverter(typeof(guiObjectConverter))]
    public class guiSettingsFormatStringVariablesProxy : guiSettingsProxyBase
    {
        private ContextMenuStrip m_menu;
        private ToolStripMenuItem m_menuDelete;

        public guiSettingsFormatStringVariablesProxy(guiSettingsGrid a_parent)
            : base(a_parent)
        {
        }

        public override IEnumerable<PropertyDescriptor> GetItemProperties()
        {
            return Optfile.StringVariableList.Values.OrderBy(a_variable => a_variable.Id).Select(a_variable => (PropertyDescriptor)new guiSettingsItemPropertyDescriptor(
                a_variable.Id, "sStringVariables", typeof(guiStringVariable), null, () => new guiStringVariable(this, a_variable), null));
        }

        public override ContextMenuStrip ContextMenu
        {
            get
            {
                if (m_menu == null)
                {
                    m_menuDelete = new ToolStripMenuItem(Strings.sDelete, Resources.toolDelete, (a_sender, a_args) => SelectedVariable.Remove());
                    m_menu = new ContextMenuStrip();
                    m_menu.Items.AddRange(new ToolStripItem[] { new ToolStripMenuItem(Strings.sAdd, null, m_menuAdd_Click), m_menuDelete });
                    m_menu.Opening += (a_sender, a_args) => m_menuDelete.Enabled = SelectedVariable != null;
                }
                return m_menu;
            }
        }

        /// <summary>
        /// The variable of the selected row, or of the selected Id or Value row under it.
        /// </summary>
        private guiStringVariable SelectedVariable
        {
            get
            {
                GridItem item = m_parent.SelectedGridItem;
                return item == null ? null : item.Value as guiStringVariable ?? (item.Parent == null ? null : item.Parent.Value as guiStringVariable);
            }
        }

        /// <summary>
        /// Adds an empty variable under the first free id "StringVariable1", "StringVariable2", ….
        /// </summary>
        private void m_menuAdd_Click(object a_sender, EventArgs a_args)
        {
            domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.StringVariableAdd,
                new domStringVariable(domNameCheckerGeneral.CreateDefaultNamesPostfix("StringVariable", Optfile.StringVariableList.ContainsKey)));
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

            public void Remove()
            {
                domModificationManagerEx.ExecuteCommand(m_page.Modifier, eModificationCommand.StringVariableRemove, m_variable);
            }

            public override string ToString()
            {
                return m_variable.Value;
            }
        }
    }
}
