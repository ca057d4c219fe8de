// Stand-in for SourceGrid's Selection.SelectionBase (vendored grid library, no registry serves it): the active
// (focused) position and the selected cells of a grid, with the colours its decorator draws them in. BindToGrid puts
// the decorator on the grid; subclasses that draw their own replace it.
using System;
using System.Drawing;
using DevAge.Drawing;
using Veltelio.Postprocessor.Controls.SourceGrid.Decorators;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Selection
{
	public abstract class SelectionBase
	{
		protected GridVirtual mGrid;

		private Position m_activePosition = Position.Empty;
		private Position m_anchor = Position.Empty;
		private DecoratorSelection m_decorator;

		protected SelectionBase()
		{
			EnableMultiSelection = true;
			FocusStyle = FocusStyle.Default;
			BackColor = Color.FromArgb(80, SystemColors.Highlight);
			FocusBackColor = Color.FromArgb(40, SystemColors.Highlight);
			Border = new RectangleBorder(new BorderLine(SystemColors.Highlight, 1));
		}

		public event EventHandler SelectionChanged;
		public event ChangeActivePositionEventHandler CellLostFocus;
		public event ChangeActivePositionEventHandler CellGotFocus;

		public GridVirtual Grid
		{
			get { return mGrid; }
		}

		public bool EnableMultiSelection { get; set; }

		public FocusStyle FocusStyle { get; set; }

		public Color BackColor { get; set; }

		public Color FocusBackColor { get; set; }

		public RectangleBorder Border { get; set; }

		public Position ActivePosition
		{
			get { return m_activePosition; }
		}

		/// <summary>Where Shift-selection starts: the position last focused with the selection reset.</summary>
		public Position Anchor
		{
			get { return m_anchor; }
		}

		public virtual void BindToGrid(GridVirtual p_grid)
		{
			mGrid = p_grid;
			m_decorator = new DecoratorSelection(this);
			mGrid.Decorators.Add(m_decorator);
		}

		public virtual void UnBindToGrid()
		{
			if(mGrid != null && m_decorator != null)
				mGrid.Decorators.Remove(m_decorator);
			mGrid = null;
		}

		/// <summary>
		/// Makes a_position (the cell covering it) the active position and shows it. With a_resetSelection the
		/// selection becomes that cell alone and the anchor moves there.
		/// </summary>
		public bool Focus(Position a_position, bool a_resetSelection)
		{
			if(!a_position.IsEmpty())
			{
				if(a_position.Row >= mGrid.Rows.Count || a_position.Column >= mGrid.Columns.Count)
					return false;
				a_position = mGrid.PositionToCellRange(a_position).Start;
			}
			SetActivePosition(a_position);
			if(a_resetSelection)
			{
				ResetSelection(true);
				m_anchor = a_position;
				if(!a_position.IsEmpty())
					SelectCell(a_position, true);
			}
			if(!a_position.IsEmpty())
				mGrid.ShowCell(a_position);
			mGrid.Invalidate();
			return true;
		}

		/// <summary>
		/// Moves the active position by rows and columns, past the whole of a spanned cell and over hidden rows,
		/// stopping at the grid's edges. False if it cannot move.
		/// </summary>
		public bool MoveActiveCell(int a_rowShift, int a_columnShift, bool a_resetSelection)
		{
			if(m_activePosition.IsEmpty())
				return false;
			Range l_current = mGrid.PositionToCellRange(m_activePosition);
			int l_row = Step(a_rowShift, m_activePosition.Row, l_current.Start.Row, l_current.End.Row, mGrid.FixedRows, mGrid.Rows.Count, true);
			int l_column = Step(a_columnShift, m_activePosition.Column, l_current.Start.Column, l_current.End.Column, mGrid.FixedColumns, mGrid.Columns.Count, false);
			if(l_row < 0 || l_column < 0)
				return false;
			Position l_target = new Position(l_row, l_column);
			if(mGrid.PositionToCellRange(l_target).Start == m_activePosition)
				return false;
			return Focus(l_target, a_resetSelection);
		}

		private int Step(int a_shift, int a_current, int a_start, int a_end, int a_first, int a_count, bool a_rows)
		{
			if(a_shift == 0)
				return a_current;
			int l_sign = Math.Sign(a_shift);
			int l_target = (a_shift > 0 ? a_end : a_start) + a_shift;
			l_target = Math.Max(a_first, Math.Min(a_count - 1, l_target));
			while(a_rows && l_target >= a_first && l_target < a_count && mGrid.Rows.GetHeight(l_target) == 0)
				l_target += l_sign;
			if(l_target < a_first || l_target >= a_count)
				return -1;
			return l_target;
		}

		private void SetActivePosition(Position a_position)
		{
			if(a_position == m_activePosition)
				return;
			Position l_old = m_activePosition;
			OnCellLostFocus(new ChangeActivePositionEventArgs(l_old, a_position));
			m_activePosition = a_position;
			OnCellGotFocus(new ChangeActivePositionEventArgs(l_old, a_position));
		}

		/// <summary>Clears the selection; without a_mantainFocus the active position goes too.</summary>
		public virtual void ResetSelection(bool a_mantainFocus)
		{
			ClearSelection();
			if(!a_mantainFocus)
			{
				SetActivePosition(Position.Empty);
				m_anchor = Position.Empty;
			}
			if(mGrid != null)
				mGrid.Invalidate();
		}

		/// <summary>Selects (or deselects) the cell at a_position with all it spans.</summary>
		public virtual void SelectCell(Position a_position, bool a_select)
		{
			SelectRange(mGrid.PositionToCellRange(a_position), a_select);
		}

		protected abstract void ClearSelection();
		public abstract void SelectRange(Range a_range, bool a_select);
		public abstract void SelectRow(int row, bool select);
		public abstract void SelectColumn(int column, bool select);
		public abstract void SelectAll(bool select);
		public abstract bool IsSelectedCell(Position a_position);
		public abstract bool IntersectsWith(Range a_range);
		public abstract RangeRegion GetSelectionRegion();

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			if(mGrid != null)
				mGrid.Invalidate();
			if(SelectionChanged != null)
				SelectionChanged(this, e);
		}

		protected virtual void OnCellLostFocus(ChangeActivePositionEventArgs e)
		{
			if(CellLostFocus != null)
				CellLostFocus(this, e);
		}

		protected virtual void OnCellGotFocus(ChangeActivePositionEventArgs e)
		{
			if(CellGotFocus != null)
				CellGotFocus(this, e);
		}
	}
}
