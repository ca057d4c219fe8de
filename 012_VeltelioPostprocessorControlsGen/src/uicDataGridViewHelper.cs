/*
 * Wraps a DataGridView and treats one column, given by index, as each row's name key. Rows are
 * looked up, selected, renamed, deleted and re-sorted by that name. The class also builds text,
 * combo and check-box cells styled with a shared default font and color, reads cell values as
 * strings, and enables double buffering on the grid through reflection. The constructor uses Segoe
 * UI as the default font when it is installed and falls back to Tahoma otherwise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Veltelio.Postprocessor.Controls.GeneralControls
{
    /// <summary>
    /// Helper class for working with DataGridView content
    /// </summary>
    public class uicDataGridViewHelper
    {
        #region Protected data members
        protected DataGridView m_dataGridView;
        #endregion

        #region Private data members
        private int m_iNameIndex;
        /// <summary>
        /// This initial Tahoma font is replaced in the constructor, which prefers Segoe UI.
        /// </summary>
        private Font m_defaultFont = new Font("Tahoma", 8.25f);
        private Color m_defaultColor = Color.Black;
        #endregion

        #region Constructors
        public uicDataGridViewHelper(DataGridView a_dataGridView, int a_iNameIndex)
        {
            m_dataGridView = a_dataGridView;
            m_iNameIndex = a_iNameIndex;

            string sFontName = "Segoe UI";
            // When the requested family is not installed, the Font constructor substitutes another
            // family, and the differing Name reveals that; Tahoma is then used instead.
            Font font = new Font(sFontName, 8.25f);
            if (font.Name != sFontName)
                font = new Font("Tahoma", 8.25f);
            m_defaultFont = font;

            // DoubleBuffered is a protected property, so it is set through reflection to reduce
            // flicker while the grid repaints.
            SetDoubleBuffered(a_dataGridView, true);
        }
        #endregion

        #region Public Properties
        public Font DefaultFont
        {
            get { return m_defaultFont; }
            set { m_defaultFont = value; }
        }
        public Color DefaultColor
        {
            get { return m_defaultColor; }
            set { m_defaultColor = value; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Returns the first row whose name cell text matches exactly, or -1; rows too short to
        /// have the name column or whose name cell value is null are skipped.
        /// </summary>
        public int GetRowIndexByName(string a_sName)
        {
            // This is a linear scan, and with duplicate names the lowest row index wins.
            for (int i = 0; i < m_dataGridView.Rows.Count; i++)
                if (m_dataGridView.Rows[i].Cells.Count > m_iNameIndex)
                    if (m_dataGridView.Rows[i].Cells[m_iNameIndex].Value != null && m_dataGridView.Rows[i].Cells[m_iNameIndex].Value.ToString() == a_sName)
                        return i;
            return -1;
        }

        public bool SelectByName(string a_sName)
        {
            bool bRes = false;
            int index = GetRowIndexByName(a_sName);
            if (index >= 0)
            {
                // Only the name cell's Selected flag is set; unlike SelectByPos, neither
                // CurrentCell nor the scroll position changes.
                m_dataGridView.Rows[index].Cells[m_iNameIndex].Selected = true;
                bRes = true;
            }
            return bRes;
        }

        public bool SelectByPos(int a_iIndex)
        {
            bool bRes = false;
            // Only the upper bound is checked, so callers must pass a non-negative index.
            if (a_iIndex < m_dataGridView.Rows.Count && m_dataGridView.Rows[a_iIndex].Cells.Count > m_iNameIndex)
            {
                DataGridViewCell cell = m_dataGridView.Rows[a_iIndex].Cells[m_iNameIndex];
                // Setting CurrentCell moves the grid's current position to the name cell, and
                // FirstDisplayedCell scrolls the grid so that cell is shown first.
                m_dataGridView.CurrentCell = cell;
                m_dataGridView.FirstDisplayedCell = cell;
                bRes = true;
            }
            return bRes;
        }

        public virtual void Sort()
        {
            // The user's current sort column and direction are kept; a grid that has never been
            // sorted (SortOrder None) is sorted by the name column, ascending.
            DataGridViewColumn column = m_dataGridView.SortedColumn == null 
                ? m_dataGridView.Columns[m_iNameIndex] 
                : m_dataGridView.SortedColumn;
            ListSortDirection direction = m_dataGridView.SortOrder == SortOrder.Descending
                ? ListSortDirection.Descending
                : ListSortDirection.Ascending;
            m_dataGridView.Sort(column, direction);
        }

        public bool Rename(string a_sOldName, string a_sNewName)
        {
            bool bRes = false;
            int index = GetRowIndexByName(a_sOldName);
            if (index >= 0)
            {
                m_dataGridView.Rows[index].Cells[m_iNameIndex].Value = a_sNewName;
                // Re-sorting moves the renamed row to its new place, so its index can differ
                // afterwards.
                Sort();
                bRes = true;
            }
            return bRes;
        }

        public bool Delete(string a_sName)
        {
            bool bRes = false;
            int index = GetRowIndexByName(a_sName);
            if (index >= 0)
            {
                m_dataGridView.Rows.RemoveAt(index);
                bRes = true;
            }
            return bRes;
        }

        public DataGridViewTextBoxCell CreateTextCell(object a_text)
        {
            // The cast to object selects the null-value overload rather than the string tooltip
            // overload; null values are then shown as an empty string.
            return CreateTextCell(a_text, (object)string.Empty);
        }

        public DataGridViewTextBoxCell CreateTextCell(object a_text, object a_nullValue)
        {
            DataGridViewTextBoxCell textCell = new DataGridViewTextBoxCell();
            textCell.Value = a_text;
            textCell.Style.ForeColor = DefaultColor;
            textCell.Style.Font = DefaultFont;
            // ValueType comes from the runtime type of a_text, so a_text must not be null.
            textCell.ValueType = a_text.GetType();
            textCell.Style.NullValue = a_nullValue;

            return textCell;
        }

        public DataGridViewTextBoxCell CreateTextCell(object a_text, string a_tooltip)
        {
            // The one-argument overload applies the default style and the empty null display
            // before the tooltip is added.
            DataGridViewTextBoxCell textCell = CreateTextCell(a_text);

            textCell.ToolTipText = a_tooltip;

            return textCell;
        }

        public DataGridViewComboBoxCell CreateComboCell(ICollection<string> a_sValues, object a_sValue)
        {
            // The private ComboBoxCell subclass opens its drop-down list as soon as the cell is
            // entered with a mouse click.
            DataGridViewComboBoxCell comboCell = new ComboBoxCell();
            foreach (string s in a_sValues)
            {
                comboCell.Items.Add(s);
            }

            comboCell.ValueType = typeof(string);
            // a_sValue must not be null. A value that is not in the list falls back to the first
            // item, so with values {"A","B"} and value "C" the cell shows "A"; an empty collection
            // leaves the value null.
            if (a_sValues.Contains(a_sValue.ToString()))
            {
                comboCell.Value = a_sValue;
            }
            else
            {
                comboCell.Value = a_sValues.FirstOrDefault();
            }

            comboCell.Style.ForeColor = DefaultColor;
            comboCell.Style.Font = DefaultFont;

            return comboCell;
        }

        public DataGridViewCheckBoxCell CreateCheckBoxCell(bool a_bValue)
        {
            DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();

            // ThreeState false keeps the cell to checked or unchecked, which matches the plain
            // bool cast in IsChecked.
            chkCell.ThreeState = false;
            chkCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            chkCell.Value = a_bValue;
            chkCell.Style.ForeColor = DefaultColor;
            chkCell.Style.Font = DefaultFont;

            return chkCell;
        }

        public string GetRowsName(DataGridViewRow a_oRow)
        {
            return GetCellValue(a_oRow, m_iNameIndex);
        }

        public string GetRowsName(int a_iRowIndex)
        {
            return GetRowsName(m_dataGridView.Rows[a_iRowIndex]);
        }

        public DataGridViewRow GetRowById(string a_sId)
        {
            foreach (DataGridViewRow dgvRow in m_dataGridView.Rows)
            {
                // The match is made against the name column, read through GetCellValue, so a null
                // cell compares as an empty string; a_sId must be non-null.
                string id = GetCellValue(dgvRow, m_iNameIndex);
                if (a_sId.Equals(id))
                {
                    return dgvRow;
                }
            }
            return null;
        }

        public DataGridViewRow GetRowByTag(object a_tag)
        {
            foreach (DataGridViewRow dgvRow in m_dataGridView.Rows)
            {
                // The call is made on a_tag, so a_tag must be non-null, and rows whose Tag is null
                // never match.
                if (a_tag.Equals(dgvRow.Tag))
                {
                    return dgvRow;
                }
            }
            return null;
        }

        public string GetCellValue(DataGridViewCell a_cell)
        {
            object value = a_cell.Value;
            // Every GetCellValue overload ends here, so a null cell value becomes an empty string
            // instead of throwing.
            return value == null ? string.Empty : value.ToString();
        }

        public string GetCellValue(DataGridViewRow a_oRow, int a_iCellIndex)
        {
            return GetCellValue(a_oRow.Cells[a_iCellIndex]);
        }

        public string GetCellValue(int a_iRowIndex, int a_iCellIndex)
        {
            return GetCellValue(m_dataGridView.Rows[a_iRowIndex], a_iCellIndex);
        }

        public bool IsChecked(int a_row, int a_cell)
        {
            // The direct cast requires the cell to hold a boxed bool; a null or non-bool value
            // makes the cast throw.
            return (bool)m_dataGridView.Rows[a_row].Cells[a_cell].Value;
        }

        public bool IsChecked(DataGridViewCell a_cell)
        {
            return (bool)a_cell.Value;
        }

        public static void SetDoubleBuffered(Control a_control, bool a_value)
        {
            // BindingFlags.NonPublic together with Instance is needed to reach the protected
            // DoubleBuffered property declared on Control.
            PropertyInfo property = typeof(Control).GetProperty("DoubleBuffered",
                BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty);

            // If the property is not found, the call does nothing and reports no error.
            if (property != null)
            {
                property.SetValue(a_control, a_value, null);
            }
        }
        #endregion

        #region Internal Classes

        private class ComboBoxCell : DataGridViewComboBoxCell
        {
            #region Overrides
            protected override void OnEnter(int rowIndex, bool throughMouseClick)
            {
                base.OnEnter(rowIndex, throughMouseClick);

                // Only entry by mouse click opens the list; keyboard entry leaves it closed.
                // DataGridView is null when the cell is not attached to a grid.
                if (throughMouseClick && DataGridView != null)
                {
                    // The editing control is a combo box only once editing of this cell has begun,
                    // so the check guards the cast.
                    if (DataGridView.EditingControl is DataGridViewComboBoxEditingControl)
                    {
                        (DataGridView.EditingControl as DataGridViewComboBoxEditingControl).DroppedDown = true;
                    }
                }
            }
            #endregion
        }

        #endregion
    }
}
