// Stand-in for SourceGrid's RowsBase (vendored grid library, no registry serves it): the rows of a grid, with the
// height each takes on screen (GetHeight, which subclasses may override).
using System;
using System.Collections.Generic;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class RowsBase
	{
		private readonly List<RowInfo> m_rows = new List<RowInfo>();

		public RowsBase(GridVirtual a_grid)
		{
			Grid = a_grid;
		}

		public GridVirtual Grid { get; private set; }

		public int Count
		{
			get { return m_rows.Count; }
		}

		public RowInfo this[int a_index]
		{
			get { return m_rows[a_index]; }
		}

		/// <summary>Room the row takes on screen: its height, or 0 while it is hidden.</summary>
		public virtual int GetHeight(int a_row)
		{
			RowInfo l_row = m_rows[a_row];
			return l_row.Visible ? l_row.Height : 0;
		}

		public void Insert(int a_index)
		{
			InsertRange(a_index, 1);
		}

		public void InsertRange(int a_index, int a_count)
		{
			if(a_index < 0 || a_index > m_rows.Count)
				throw new ArgumentOutOfRangeException("a_index");
			for(int i = 0; i < a_count; i++)
				m_rows.Insert(a_index + i, CreateRow());
			Renumber(a_index);
			Grid.OnRowsInserted(a_index, a_count);
			Grid.OnLayoutChanged();
		}

		public void RemoveRange(int a_index, int a_count)
		{
			if(a_count <= 0)
				return;
			List<RowInfo> l_removed = m_rows.GetRange(a_index, a_count);
			m_rows.RemoveRange(a_index, a_count);
			foreach(RowInfo l_row in l_removed)
				l_row.Index = -1;
			Renumber(a_index);
			Grid.RowsRemoved(a_index, l_removed);
			Grid.OnLayoutChanged();
		}

		/// <summary>Adds rows at the end or removes the last ones.</summary>
		public void SetCount(int a_count)
		{
			if(a_count > Count)
				InsertRange(Count, a_count - Count);
			else if(a_count < Count)
				RemoveRange(a_count, Count - a_count);
		}

		/// <summary>Holds back the scroll bar recalculation until ResumeLayout (or the next paint).</summary>
		public void SuspendLayout()
		{
			Grid.SuspendGridLayout();
		}

		public void ResumeLayout()
		{
			Grid.ResumeGridLayout();
		}

		protected virtual RowInfo CreateRow()
		{
			return new RowInfo(this);
		}

		private void Renumber(int a_from)
		{
			for(int i = a_from; i < m_rows.Count; i++)
				m_rows[i].Index = i;
		}
	}
}
