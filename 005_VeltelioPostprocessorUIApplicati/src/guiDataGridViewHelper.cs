/*
 * Wraps a DataGridView whose rows are keyed by the text in one name column, chosen by index at
 * construction. Lookups compare that column's cell text, reading null values as empty strings, and
 * take the first matching row. Selecting, renaming and deleting all build on that lookup, and
 * renaming re-sorts the grid afterwards. The cell factories give each new cell the current default
 * font and color, so set those properties before creating cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Veltelio.Postprocessor.UI.ApplicationGui
{
	public class guiDataGridViewHelper
	{
		#region Fields
		protected DataGridView m_dataGridView = null;
		/// <summary>
		/// Column index of the name cell in each row; the name lookup skips rows with fewer cells.
		/// </summary>
		private int m_iNameIndex = 0;
		private Font m_defaultFont = new Font("Tahoma", (float)11.0, FontStyle.Regular, GraphicsUnit.World);
		private Color m_defaultColor = Color.Black;
		#endregion

		public guiDataGridViewHelper(DataGridView a_dataGridView, int a_iNameIndex)
		{
			m_dataGridView = a_dataGridView;
			m_iNameIndex = a_iNameIndex;
		}
		#region Properties
		public Font DefaultFont
		{
			get
			{
				return this.m_defaultFont;
			}
			set
			{
				this.m_defaultFont = value;
			}
		}

		public Color DefaultColor
		{
			get
			{
				return this.m_defaultColor;
			}
			set
			{
				this.m_defaultColor = value;
			}
		}
		#endregion
		#region Methods
		/// <summary>
		/// Scans the rows in order and returns the first row whose name text equals a_sName with
		/// string ==, or -1; a null name never matches, because empty cells read as String.Empty.
		/// </summary>
		public int GetRowIndexByName(String a_sName)
		{
			for (int i = 0; i < m_dataGridView.Rows.Count; i++)
			{
				if ((m_dataGridView.Rows[i].Cells.Count > m_iNameIndex) &&
					(GetCellValue(m_dataGridView.Rows[i].Cells[m_iNameIndex]) == a_sName))
				{
					return i;
				}
			}
			return -1;
		}

		public bool SelectByName(String a_sName)
		{
			bool ok = false;
			int iRow = GetRowIndexByName(a_sName);
			if (iRow >= 0)
			{
				DataGridViewCell cell = m_dataGridView.Rows[iRow].Cells[m_iNameIndex];
				// Marks only the name cell as selected; the current cell and the scroll position
				// are left as they were.
				cell.Selected = true;
				ok = true;
			}
			return ok;
		}

		public bool SelectByPos(int a_iIndex)
		{
			bool ok = false;
			// Returns false and changes nothing when the index is past the last row or the row has
			// no name cell.
			if (a_iIndex < m_dataGridView.Rows.Count)
			{
				if (m_dataGridView.Rows[a_iIndex].Cells.Count > m_iNameIndex)
				{
					DataGridViewCell cell = m_dataGridView.Rows[a_iIndex].Cells[m_iNameIndex];

					// Set variable for show selected row first.
					m_dataGridView.CurrentCell = cell;
					m_dataGridView.FirstDisplayedCell = cell;

					ok = true;
				}
			}
			return ok;
		}

		/// <summary>
		/// Keeps the user's current sort column and direction; when nothing is sorted yet it sorts
		/// by the name column, and any order other than Descending sorts ascending.
		/// </summary>
		public virtual void Sort()
		{
			DataGridViewColumn oNameColumn = (m_dataGridView.SortedColumn == null) ? m_dataGridView.Columns[m_iNameIndex] : m_dataGridView.SortedColumn;

			ListSortDirection oSortDir =
				(m_dataGridView.SortOrder == SortOrder.Descending) ?
					ListSortDirection.Descending : ListSortDirection.Ascending;

			m_dataGridView.Sort(oNameColumn, oSortDir);
		}

		public bool Rename(String a_sOldName, String a_sNewName)
		{
			bool ok = false;
			int iRow = GetRowIndexByName(a_sOldName);
			if (iRow >= 0)
			{
				// The new name is written before Sort so the row moves to its ordered place, and
				// after that iRow may point at another row.
				m_dataGridView.Rows[iRow].Cells[m_iNameIndex].Value = a_sNewName;
				Sort();
				ok = true;
			}
			return ok;
		}

		public bool Delete(String a_sName)
		{
			bool ok = false;
			int iRow = GetRowIndexByName(a_sName);
			if (iRow >= 0)
			{
				m_dataGridView.Rows.RemoveAt(iRow);
				ok = true;
			}
			return ok;
		}

		public DataGridViewTextBoxCell CreateTextCell(Object a_text)
		{
			// An empty string as the null value makes a cell with a null value show blank.
			return CreateTextCell(a_text, (Object)String.Empty);
		}
		public DataGridViewTextBoxCell CreateTextCell(Object a_text, Object a_nullValue)
		{
			DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
			cell.Value = a_text;
			cell.Style.ForeColor = DefaultColor;
			cell.Style.Font = DefaultFont;
			// ValueType comes from the runtime type of a_text, so a_text must be non-null.
			cell.ValueType = a_text.GetType();
			cell.Style.NullValue = a_nullValue;
			return cell;
		}
		public DataGridViewTextBoxCell CreateTextCell(Object a_text, String a_tooltip)
		{
			DataGridViewTextBoxCell cell = this.CreateTextCell(a_text);
			cell.ToolTipText = a_tooltip;
			return cell;
		}

		public DataGridViewComboBoxCell CreateComboCell(ICollection<String> a_sValues, Object a_sValue)
		{
			DataGridViewComboBoxCell cell = new ComboBoxCell();   // use own class, for show dropdownlist by one click.
			foreach (String item in a_sValues)
			{
				cell.Items.Add(item);
			}
			cell.ValueType = typeof(String);
			cell.Value = a_sValue;
			cell.Style.ForeColor = DefaultColor;
			cell.Style.Font = DefaultFont;
			return cell;
		}

		// Class for show dropdownlist by one click.
		private class ComboBoxCell : DataGridViewComboBoxCell
		{
			protected override void OnEnter(int rowIndex, bool throughMouseClick)
			{
				base.OnEnter(rowIndex, throughMouseClick);

				// Opens the drop-down only when the cell is entered by mouse and the grid's
				// current editing control is a combo box editor; entering by keyboard leaves the
				// list closed.
				if (throughMouseClick && this.DataGridView != null && this.DataGridView.EditingControl is DataGridViewComboBoxEditingControl)
				{
					(this.DataGridView.EditingControl as DataGridViewComboBoxEditingControl).DroppedDown = true;
				}
			}
		}

		public DataGridViewCheckBoxCell CreateCheckBoxCell(bool a_bValue)
		{
			DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
			// Two-state only, so the value stays a plain bool that IsChecked can unbox.
			cell.ThreeState = false;
			cell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			cell.Value = a_bValue;
			cell.Style.ForeColor = DefaultColor;
			cell.Style.Font = DefaultFont;
			return cell;
		}
		#region Row Name Methods
		public String GetRowsName(DataGridViewRow a_oRow)
		{
			return GetCellValue(a_oRow, m_iNameIndex);
		}
		public String GetRowsName(int a_iRowIndex)
		{
			return GetRowsName(m_dataGridView.Rows[a_iRowIndex]);
		}
		/// <summary>
		/// Uses the same name column as GetRowIndexByName but returns the row itself, or null when
		/// none matches; a_sId must be non-null.
		/// </summary>
		public DataGridViewRow GetRowById(String a_sId)
		{
			foreach (DataGridViewRow row in m_dataGridView.Rows)
			{
				String s = GetCellValue(row, this.m_iNameIndex);
				if (a_sId.Equals(s))
				{
					return row;
				}
			}
			return null;
		}
		#endregion
		#region Cell Methods
		/// <summary>
		/// Null cell values read as String.Empty, so callers never get null back.
		/// </summary>
		public String GetCellValue(DataGridViewCell a_cell)
		{
			if (a_cell.Value != null)
			{
				return a_cell.Value.ToString();
			}
			return String.Empty;
		}

		public String GetCellValue(DataGridViewRow a_oRow, int a_iCellIndex)
		{
			return GetCellValue(a_oRow.Cells[a_iCellIndex]);
		}

		public String GetCellValue(int a_iRowIndex, int a_iCellIndex)
		{
			return GetCellValue(m_dataGridView.Rows[a_iRowIndex], a_iCellIndex);
		}

		public bool IsChecked(int a_row, int a_cell)
		{
			// Direct unbox: the cell value must be a bool, as CreateCheckBoxCell stores it; a null
			// value or any other type throws.
			return (Boolean)m_dataGridView.Rows[a_row].Cells[a_cell].Value;
		}
		#endregion
		#endregion
	}
}
