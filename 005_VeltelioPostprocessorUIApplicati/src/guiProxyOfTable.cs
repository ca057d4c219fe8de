/*
 * Presents a domTable in a property grid, in the order set by PropertyOrder. The name is
 * read-only. The description, both comment delimiters, the heading and the total string are each
 * changed by running their own table command through domModificationManagerEx.ExecuteCommand with
 * the grid's Modifier. The getters read the table directly, so after a command runs, the grid
 * shows whatever the table then holds.
 */
using System.ComponentModel;
using Veltelio.Postprocessor.Dom.Application;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// A table in the item property grids (properties as the option file comparer shows them);
    /// each setter runs the modification command.
    /// </summary>
    public class guiProxyOfTable : guiProxyOfBlockItemBase
    {
        /// <summary>
        /// The table that every property reads and every command targets; it is set once in the
        /// constructor.
        /// </summary>
        private domTable m_item;

        public guiProxyOfTable(domTable a_item, guiPropertyGrid a_parent)
            : base(a_parent)
        {
            m_item = a_item;
            m_sType = "table";
        }

        [Browsable(false)]
        public domTable Item
        {
            get { return m_item; }
        }

        /// <summary>
        /// Read-only: with no setter, the grid cannot edit the name.
        /// </summary>
        [DisplayName("sName")]
        [Category("sTable")]
        [PropertyOrder(10)]
        public string Name
        {
            get { return m_item.Name; }
        }

        [DisplayName("sDescription")]
        [Category("sTable")]
        [PropertyOrder(20)]
        public string Description
        {
            get { return m_item.Description; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TableDescription, m_item, value); }
        }

        [DisplayName("sCommentStart")]
        [Category("sTable")]
        [PropertyOrder(30)]
        public string CommentStart
        {
            get { return m_item.CommentStart; }
            // CommentStart and CommentEnd use separate commands, so changing both delimiters
            // issues two commands.
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TableCommentStart, m_item, value); }
        }

        [DisplayName("sCommentEnd")]
        [Category("sTable")]
        [PropertyOrder(40)]
        public string CommentEnd
        {
            get { return m_item.CommentEnd; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TableCommentEnd, m_item, value); }
        }

        [DisplayName("sHeading")]
        [Category("sTable")]
        [PropertyOrder(50)]
        public string Heading
        {
            get { return m_item.Heading; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TableHeading, m_item, value); }
        }

        [DisplayName("sTotalString")]
        [Category("sTable")]
        [PropertyOrder(60)]
        public string TotalString
        {
            get { return m_item.TotalString; }
            set { domModificationManagerEx.ExecuteCommand(Modifier, eModificationCommand.TableTotalString, m_item, value); }
        }

        /// <summary>
        /// Returns the table's name as the proxy's text.
        /// </summary>
        public override string ToString()
        {
            return m_item.Name;
        }
    }
}
