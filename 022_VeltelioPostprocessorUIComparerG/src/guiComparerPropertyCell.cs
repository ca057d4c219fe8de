/*
 * A grid cell that can carry a property line. It uses the default cell view and the comparer's
 * mouse-selection controller, so every cell built through either constructor shares that look and
 * selection behaviour.
 */
namespace Veltelio.Postprocessor.UI.ComparerGui
{
	using Veltelio.Postprocessor.Controls.SourceGrid.Cells;
	using Veltelio.Postprocessor.Controls.SourceGrid.Cells.Controllers;
	using Veltelio.Postprocessor.Dom.ComparerApplication;
	using Veltelio.Postprocessor.UI.ApplicationGui;

	public class guiComparerPropertyCell : Cell
	{
		public guiComparerPropertyCell()
			: this(null)
		{
		}

		public guiComparerPropertyCell(string a_value)
			: base(a_value)
		{
			View = guiVisualStyleCell.Default;
			AddController(guiPropertyGridMouseSelection.CmprDefault);
		}

		/// <summary>
		/// Returns null for any cell that is not a property cell instead of throwing, so grid code
		/// can pass any cell it gets.
		/// </summary>
		public static guiPropertyLineBase GetPropertyLine(ICellVirtual a_cell)
		{
			var c = a_cell as guiComparerPropertyCell;
			if (c == null)
				return null;
			return c.PropertyLine;
		}

		public guiPropertyLineBase PropertyLine
		{
			get
			{
				return m_propertyLine;
			}
			set
			{
				m_propertyLine = value;
			}
		}

		private guiPropertyLineBase m_propertyLine;
	}
}
