/*
 * Grid column whose cells are centred radio-button cells. Its header cell is created from a type
 * the caller chooses, which defaults to the standard column header cell.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    public class uicDataGridViewRadioBoxColumn : DataGridViewColumn
    {
        public uicDataGridViewRadioBoxColumn()
            : this(typeof(DataGridViewColumnHeaderCell))
        {
        }

        public uicDataGridViewRadioBoxColumn(Type a_headerType)
            : base(new uicDataGridViewRadioCell())
        {
            // The type needs a public parameterless constructor. A type not derived from
            // DataGridViewColumnHeaderCell makes the as cast yield null.
            this.HeaderCell = Activator.CreateInstance(a_headerType) as DataGridViewColumnHeaderCell;

            DataGridViewCellStyle columnStyle = new DataGridViewCellStyle();
            columnStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.DefaultCellStyle = columnStyle;
        }

        public Bitmap HeaderImage
        {
            get;
            set;
        }
    }
}
