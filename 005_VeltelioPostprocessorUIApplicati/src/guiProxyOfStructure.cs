/*
 * Presents a domStructure in a property grid. Name is read-only, while a Description change runs
 * the StructureDescription command through domModificationManagerEx.ExecuteCommand with the grid's
 * Modifier instead of writing the structure directly. The getters read the structure on each
 * access.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A structure in the item property grids (properties as the option file comparer shows them);
    /// each setter runs the modification command.
    /// </summary>
    public class guiProxyOfStructure : guiProxyOfBlockItemBase
    {
        private domStructure m_item;

        public guiProxyOfStructure(domStructure a_item, guiPropertyGrid a_parent)
            : base(a_parent)
        {
            m_item = a_item;
            m_sType = "structure";
        }

        [Browsable(false)]
        public domStructure Item
        {
            get { return m_item; }
        }

        /// <summary>
        /// Has no setter, so the grid shows the name but cannot edit it.
        /// </summary>
        [DisplayName("sName")]
        [Category("sStructure")]
        [PropertyOrder(10)]
        public string Name
        {
            get { return m_item.Name; }
        }

        [DisplayName("sDescription")]
        [Category("sStructure")]
        [PropertyOrder(20)]
        public string Description
        {
            get { return m_item.Description; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.StructureDescription, m_item, value); }
        }

        /// <summary>
        /// Returns the structure's name as the proxy's text.
        /// </summary>
        public override string ToString()
        {
            return m_item.Name;
        }
    }
}
