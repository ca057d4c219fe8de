using System;
using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;
using Veltelio.Postprocessor.Controls.SourceGrid;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells;

namespace Veltelio.Postprocessor.Controls.BlockListView
{
	/// <summary>
	/// Fills a grid from a block list: one row per block (per item list), one ItemCell per block
	/// item. Rows start after the fixed columns and the block's condition indent; when a row
	/// ends, its empty positions get empty cells, so every position of the grid holds a cell.
	/// The fixed rows show column numbers, the fixed columns the block number
	/// (ShowVerticalRuller).
	/// </summary>
	public class uicFillBlockListViewVisitor : domOptfileVisitor
	{
		#region Fields

		protected Grid m_control;
		/// <summary>
		/// Columns every row is completed to (fixed columns included).
		/// </summary>
		protected int m_maxColumnCount;

		private static int s_rowConditionMarkerHight = 6;
		private static bool s_showConditionIndents = true;

		#endregion

		public uicFillBlockListViewVisitor(Grid a_grid)
		{
			m_control = a_grid;
			RowHight = uicBlockListView.CellHeight;
			ShowVerticalRuller = true;
			Clear();
		}

		#region Properties

		/// <summary>
		/// Row being filled.
		/// </summary>
		public int CurRowPos { get; set; }

		/// <summary>
		/// Column the next cell goes to.
		/// </summary>
		public int CurColPos { get; set; }

		/// <summary>
		/// Whether new rows show their block number in the fixed columns.
		/// </summary>
		public bool ShowVerticalRuller { get; set; }

		/// <summary>
		/// Height of new rows.
		/// </summary>
		public int RowHight { get; set; }

		/// <summary>
		/// Height of the thin row of a condition marker block.
		/// </summary>
		public static int RowConditionMarkerHight
		{
			get { return s_rowConditionMarkerHight; }
			set { s_rowConditionMarkerHight = value; }
		}

		/// <summary>
		/// Setting: whether blocks between condition markers are indented.
		/// </summary>
		public static bool ShowConditionIndents
		{
			get { return s_showConditionIndents; }
			set { s_showConditionIndents = value; }
		}

		/// <summary>
		/// Called with each cell just before it is put in the grid (not for condition indents).
		/// </summary>
		public Action<ItemCell> PreAddCell { get; set; }

		/// <summary>
		/// Called with each new row.
		/// </summary>
		public Action<Grid.GridRow> PostAddRow { get; set; }

		/// <summary>
		/// Whether text items get editable cells.
		/// </summary>
		protected virtual bool AllowEditableCells
		{
			get { return true; }
		}

		#endregion

		#region Filling

		/// <summary>
		/// Starts again before the first row; the column count is kept.
		/// </summary>
		public void Clear()
		{
			CurRowPos = m_control.FixedRows - 1;
			CurColPos = m_control.FixedColumns;
		}

		public void SetMaxColumnCount(int a_count)
		{
			m_maxColumnCount = a_count;
		}

		public void SetCurrentPosition(Position a_position)
		{
			CurRowPos = a_position.Row;
			CurColPos = a_position.Column;
		}

		/// <summary>
		/// Number of open conditions (If markers not yet closed by EndIf) before the block in its
		/// block list; an ElseIf, Else or EndIf marker stands at the level of its If. 0 for a list
		/// that is in no block list, and while the setting is off (unless a_ignoreSetting).
		/// </summary>
		public virtual int GetConditionIndent(domBlockItemList a_block, bool a_ignoreSetting = false)
		{
			if(!a_ignoreSetting && !ShowConditionIndents)
				return 0;
			domBlockList l_list = a_block == null ? null : a_block.Parent as domBlockList;
			if(l_list == null)
				return 0;
			int l_level = 0;
			foreach(domBlock l_block in l_list)
			{
				if(l_block == a_block)
				{
					if(l_block is domBlockConditionMarkerElseIf || l_block is domBlockConditionMarkerElse || l_block is domBlockConditionMarkerEndIf)
						l_level--;
					return Math.Max(0, l_level);
				}
				if(l_block is domBlockConditionMarkerIf)
					l_level++;
				else if(l_block is domBlockConditionMarkerEndIf)
					l_level--;
			}
			return 0;
		}

		/// <summary>
		/// Inserts the row after the current one and makes it current; a condition marker gets a
		/// thin row. The fixed columns show the block number.
		/// </summary>
		public void InsertRow(domBlockItemList a_obj)
		{
			CurRowPos++;
			m_control.Rows.Insert(CurRowPos);
			Grid.GridRow l_row = m_control.Rows[CurRowPos];
			l_row.Height = a_obj != null && a_obj.IsConditionMarker ? RowConditionMarkerHight : RowHight;
			l_row.Tag = a_obj;
			AddColumns(m_control.FixedColumns);
			string l_number = ShowVerticalRuller && a_obj is domBlock && a_obj.Position >= 0 ? (a_obj.Position + 1).ToString() : string.Empty;
			for(int l_column = 0; l_column < m_control.FixedColumns; l_column++)
				m_control[CurRowPos, l_column] = CreateHeader(l_number);
			CurColPos = m_control.FixedColumns;
			if(PostAddRow != null)
				PostAddRow(l_row);
		}

		/// <summary>
		/// Puts the cell at the current position (widening the grid if needed) and moves right.
		/// </summary>
		public void AddCell(ItemCell a_cell)
		{
			if(PreAddCell != null)
				PreAddCell(a_cell);
			PutCell(a_cell);
		}

		/// <summary>
		/// Puts an empty cell at the current position; with a_preAddCell it goes through PreAddCell
		/// like an item's cell (a gap standing for a missing item).
		/// </summary>
		public void InsertEmptyCell(bool a_preAddCell)
		{
			if(a_preAddCell)
				AddCell(new ItemCell(null));
			else
				PutCell(new ItemCell(null));
		}

		/// <summary>
		/// Makes the grid at least a_count columns wide (new positions of the other rows get empty
		/// cells) and fills the current row's empty positions up to a_count.
		/// </summary>
		public void AddColumns(int a_count)
		{
			int l_old = m_control.ColumnsCount;
			if(a_count > l_old)
			{
				m_control.ColumnsCount = a_count;
				for(int l_row = 0; l_row < m_control.RowsCount; l_row++)
					if(l_row != CurRowPos)
						for(int l_column = l_old; l_column < a_count; l_column++)
							FillPosition(l_row, l_column, false);
			}
			m_maxColumnCount = Math.Max(m_maxColumnCount, a_count);
			if(CurRowPos >= 0 && CurRowPos < m_control.RowsCount)
				for(int l_column = 0; l_column < a_count; l_column++)
					FillPosition(CurRowPos, l_column, false);
		}

		/// <summary>
		/// Fills the empty positions of the current row, from the current column to the last one,
		/// with empty cells; cells already there stay. The first a_indent of them are the
		/// condition indent and never go through PreAddCell; the others do with a_preAddCell.
		/// </summary>
		public void CompleteRowByEmptyCells(bool a_preAddCell, int a_indent)
		{
			if(m_control.ColumnsCount < m_maxColumnCount)
				AddColumns(m_maxColumnCount);
			for(int l_column = CurColPos; l_column < m_control.ColumnsCount; l_column++)
				FillPosition(CurRowPos, l_column, a_preAddCell && l_column >= CurColPos + a_indent);
		}

		private void PutCell(ICell a_cell)
		{
			if(CurColPos >= m_control.ColumnsCount)
				AddColumns(CurColPos + 1);
			m_control[CurRowPos, CurColPos] = a_cell;
			CurColPos++;
		}

		/// <summary>
		/// Puts the cell an empty position takes: a header with the column number in the fixed
		/// rows, an empty header in the fixed columns, else an empty ItemCell.
		/// </summary>
		private void FillPosition(int a_row, int a_column, bool a_preAddCell)
		{
			if(m_control[a_row, a_column] != null)
				return;
			if(a_row < m_control.FixedRows)
				m_control[a_row, a_column] = CreateHeader(a_column < m_control.FixedColumns ? string.Empty : (a_column - m_control.FixedColumns + 1).ToString());
			else if(a_column < m_control.FixedColumns)
				m_control[a_row, a_column] = CreateHeader(string.Empty);
			else
			{
				ItemCell l_cell = new ItemCell(null);
				if(a_preAddCell && PreAddCell != null)
					PreAddCell(l_cell);
				m_control[a_row, a_column] = l_cell;
			}
		}

		private static ColumnHeader CreateHeader(string a_text)
		{
			ColumnHeader l_header = new ColumnHeader(a_text);
			l_header.AutomaticSortEnabled = false;
			return l_header;
		}

		#endregion

		#region domOptfileVisitor

		public override bool VisitBlockListStart(IOptfileElementArrayListRO a_blockList)
		{
			return true;
		}

		/// <summary>
		/// Completes every row to the full width and sizes the columns to their cells.
		/// </summary>
		public override void VisitBlockListEnd(IOptfileElementArrayListRO a_blockList)
		{
			AddColumns(m_maxColumnCount);
			for(int l_row = 0; l_row < m_control.RowsCount; l_row++)
				for(int l_column = 0; l_column < m_control.ColumnsCount; l_column++)
					FillPosition(l_row, l_column, false);
			for(int l_column = 0; l_column < m_control.ColumnsCount; l_column++)
				m_control.Columns.AutoSizeColumn(l_column);
		}

		/// <summary>
		/// A block starts a row, indented by its condition indent.
		/// </summary>
		public override bool VisitBlockStart(IBlockRO a_block)
		{
			domBlockItemList l_block = a_block as domBlockItemList;
			InsertRow(l_block);
			int l_indent = GetConditionIndent(l_block);
			for(int i = 0; i < l_indent; i++)
				InsertEmptyCell(false);
			return true;
		}

		public override void VisitBlockEnd(IBlockRO a_block)
		{
			CompleteRowByEmptyCells(true, 0);
		}

		/// <summary>
		/// An item list (a structure's items) is one row.
		/// </summary>
		public override bool VisitBlockItemListStart(IOptfileElementArrayListRO a_list)
		{
			m_control.Rows.SuspendLayout();
			m_control.SuspendLayout();
			InsertRow(a_list as domBlockItemList);
			return true;
		}

		public override void VisitBlockItemListEnd(IOptfileElementArrayListRO a_list)
		{
			CompleteRowByEmptyCells(true, 0);
			m_control.Rows.ResumeLayout();
			m_control.ResumeLayout();
		}

		/// <summary>
		/// A table's column list is one row, like an item list.
		/// </summary>
		public override void VisitColumnListEnd(IOptfileElementArrayListRO a_list)
		{
			VisitBlockItemListEnd(a_list);
		}

		public override void VisitBlockNestedCommand(IBlockNestedCommandRO a_obj)
		{
			VisitBlockStart(a_obj);
			AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockNestedCommand));
			VisitBlockEnd(a_obj);
		}

		public override void VisitBlockNestedText(IBlockNestedTextRO a_obj)
		{
			VisitBlockStart(a_obj);
			AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockNestedText));
			VisitBlockEnd(a_obj);
		}

		public override void VisitBlockTable(IBlockTableRO a_obj)
		{
			VisitBlockStart(a_obj);
			AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockTable));
			VisitBlockEnd(a_obj);
		}

		public override void VisitBlockDescription(IBlockDescriptionRO a_obj)
		{
			VisitBlockStart(a_obj as IBlockRO);
			AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockDescription));
			VisitBlockEnd(a_obj as IBlockRO);
		}

		/// <summary>
		/// Condition markers are thin rows without cells of their own.
		/// </summary>
		public override void VisitBlockConditionMarkerIf(IBlockConditionMarkerIfRO a_obj)
		{
			VisitBlockStart(a_obj);
			VisitBlockEnd(a_obj);
		}

		public override void VisitBlockConditionMarkerElseIf(IBlockConditionMarkerElseIfRO a_obj)
		{
			VisitBlockStart(a_obj);
			VisitBlockEnd(a_obj);
		}

		public override void VisitBlockConditionMarkerElse(IBlockConditionMarkerElseRO a_obj)
		{
			VisitBlockStart(a_obj);
			VisitBlockEnd(a_obj);
		}

		public override void VisitBlockConditionMarkerEndIf(IBlockConditionMarkerEndIfRO a_obj)
		{
			VisitBlockStart(a_obj);
			VisitBlockEnd(a_obj);
		}

		public override void VisitBlockItemStructure(IBlockItemStructureRO a_obj)
		{
			AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockItemStructure));
		}

		public override bool VisitBlockItemParameterStart(IBlockItemParameterRO a_obj)
		{
			AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockItemParameter));
			return false;
		}

		public override bool VisitBlockItemTextStart(IBlockItemTextRO a_obj)
		{
			AddCell(uicBlockListViewFactory.CreateCell(a_obj as domBlockItemText, AllowEditableCells));
			return false;
		}

		public override bool VisitColumnStart(IColumnRO a_obj)
		{
			AddCell(uicBlockListViewFactory.CreateCell(a_obj as domColumn));
			return false;
		}

		#endregion
	}
}
