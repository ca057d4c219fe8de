// Stand-in for SourceGrid's Cells.Cell (vendored grid library, no registry serves it): a cell with a value, drawn by
// its own Views.Cell; given a value type it also gets an editor for it.
using System;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Editors;
using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Virtual;

namespace Veltelio.Postprocessor.Controls.SourceGrid.Cells
{
	public class Cell : CellVirtual, ICell
	{
		private object m_value;
		private System.Drawing.Image m_image;
		private int m_rowSpan = 1;
		private int m_columnSpan = 1;

		public Cell()
			: this(null)
		{
		}

		public Cell(object a_value)
		{
			m_value = a_value;
			View = new Views.Cell();
		}

		public Cell(object a_value, Type a_type)
			: this(a_value)
		{
			Editor = EditorBase.Create(a_type);
		}

		public object Value
		{
			get { return m_value; }
			set { m_value = value; Invalidate(); }
		}

		public object Tag { get; set; }

		/// <summary>Image drawn beside the text (the view draws the value itself when that is an image).</summary>
		public System.Drawing.Image Image
		{
			get { return m_image; }
			set { m_image = value; Invalidate(); }
		}

		public int RowSpan
		{
			get { return m_rowSpan; }
			set { ChangeSpan(value, m_columnSpan); }
		}

		public int ColumnSpan
		{
			get { return m_columnSpan; }
			set { ChangeSpan(m_rowSpan, value); }
		}

		public Grid Grid { get; private set; }
		public RowInfo Row { get; private set; }
		public ColumnInfo Column { get; private set; }

		/// <summary>The positions the cell covers; empty while it is in no grid.</summary>
		public Range Range
		{
			get
			{
				if(Row == null || Column == null || Row.Index < 0 || Column.Index < 0)
					return Range.Empty;
				return new Range(Row.Index, Column.Index, Row.Index + m_rowSpan - 1, Column.Index + m_columnSpan - 1);
			}
		}

		public override string ToString()
		{
			return m_value == null ? string.Empty : m_value.ToString();
		}

		internal void Bind(Grid a_grid, RowInfo a_row, ColumnInfo a_column)
		{
			Grid = a_grid;
			Row = a_row;
			Column = a_column;
		}

		internal void Unbind()
		{
			Grid = null;
			Row = null;
			Column = null;
		}

		internal void SetSpan(int a_rowSpan, int a_columnSpan)
		{
			m_rowSpan = Math.Max(1, a_rowSpan);
			m_columnSpan = Math.Max(1, a_columnSpan);
		}

		private void ChangeSpan(int a_rowSpan, int a_columnSpan)
		{
			if(Grid != null)
				Grid.ChangeSpan(this, a_rowSpan, a_columnSpan);
			else
				SetSpan(a_rowSpan, a_columnSpan);
		}

		private void Invalidate()
		{
			if(Grid != null)
				Grid.Invalidate();
		}
	}
}
