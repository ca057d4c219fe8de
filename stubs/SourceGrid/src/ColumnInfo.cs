// Stand-in for SourceGrid's ColumnInfo (vendored grid library, no registry serves it): one column of the grid:
// index, width and how the width may change.
namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class ColumnInfo
	{
		private int m_width;

		public ColumnInfo(ColumnsBase a_owner)
		{
			Owner = a_owner;
			m_width = a_owner.Grid.DefaultWidth;
			Index = -1;
			AutoSizeMode = AutoSizeMode.Default;
		}

		public ColumnsBase Owner { get; private set; }

		public int Index { get; internal set; }

		public int Width
		{
			get { return m_width; }
			set
			{
				if(m_width == value)
					return;
				m_width = value;
				Owner.Grid.OnLayoutChanged();
			}
		}

		public AutoSizeMode AutoSizeMode { get; set; }

		public object Tag { get; set; }
	}
}
