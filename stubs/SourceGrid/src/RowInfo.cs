// Stand-in for SourceGrid's RowInfo (vendored grid library, no registry serves it): one row of the grid: index,
// height, visibility and a free Tag.
namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class RowInfo
	{
		private int m_height;
		private bool m_visible = true;

		public RowInfo(RowsBase a_owner)
		{
			Owner = a_owner;
			m_height = a_owner.Grid.DefaultHeight;
			Index = -1;
		}

		public RowsBase Owner { get; private set; }

		public GridVirtual Grid
		{
			get { return Owner.Grid; }
		}

		/// <summary>Place of the row in the grid; -1 once the row is removed.</summary>
		public int Index { get; internal set; }

		public int Height
		{
			get { return m_height; }
			set
			{
				if(m_height == value)
					return;
				m_height = value;
				Owner.Grid.OnLayoutChanged();
			}
		}

		/// <summary>A hidden row keeps its height but takes no room.</summary>
		public bool Visible
		{
			get { return m_visible; }
			set
			{
				if(m_visible == value)
					return;
				m_visible = value;
				Owner.Grid.OnLayoutChanged();
			}
		}

		public object Tag { get; set; }
	}
}
