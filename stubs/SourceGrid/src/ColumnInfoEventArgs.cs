// Stand-in for SourceGrid's ColumnInfoEventArgs (vendored grid library, no registry serves it).
using System;

namespace Veltelio.Postprocessor.Controls.SourceGrid
{
	public class ColumnInfoEventArgs : EventArgs
	{
		public ColumnInfoEventArgs(ColumnInfo a_column)
		{
			Column = a_column;
		}

		public ColumnInfo Column { get; private set; }
	}
}
