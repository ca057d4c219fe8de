/*
 * Presents a command's name, description, state and disallowed message in the item property grids.
 * Each value is read straight from the element, and every change is sent through the modification
 * manager instead of being written to the element.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A command in the item property grids; each setter runs the command's modification command.
    /// </summary>
    public class guiProxyOfCommand : guiProxyOfBlockItemBase
    {
        /// <summary>
        /// The shown element. The proxy keeps no copy of its values, so each getter reflects the
        /// element's state after a command has run.
        /// </summary>
        private domCommandBase m_item;

        public guiProxyOfCommand(domCommandBase a_item, guiPropertyGrid a_parent)
            : base(a_parent)
        {
            m_item = a_item;
            m_sType = "command";
        }

        [Browsable(false)]
        public domCommandBase Item
        {
            get { return m_item; }
        }

        /// <summary>
        /// Name has no setter, so the grid shows it read-only.
        /// </summary>
        [DisplayName("sName")]
        [Category("sCommand")]
        [PropertyOrder(10)]
        public string Name
        {
            get { return m_item.Name; }
        }

        [DisplayName("sDescription")]
        [Category("sCommand")]
        [PropertyOrder(20)]
        public string Description
        {
            get { return m_item.Description; }
            // The command is given the element and the new text. The grid is redrawn by the base
            // class's Update, Undo and Redo handlers, not here.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandDescription, m_item, value); }
        }

        [DisplayName("sState")]
        [Category("sCommand")]
        [PropertyOrder(30)]
        [TypeConverter(typeof(domEnumConverter))]
        public eCommandState State
        {
            get { return m_item.State; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandState, m_item, value); }
        }

        [DisplayName("sDisallowedMessage")]
        [Category("sCommand")]
        [PropertyOrder(40)]
        public string DisallowedMessage
        {
            get { return m_item.DisallowedMessage; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.CommandDisallowedMessage, m_item, value); }
        }

        /// <summary>
        /// The element's name stands for the proxy wherever it is shown as text.
        /// </summary>
        public override string ToString()
        {
            return m_item.Name;
        }
    }
}
