/*
 * A property cell that differs only by drawing with the header visual style.
 */
namespace Veltelio.Postprocessor.UI.ComparerGui
{
	using Veltelio.Postprocessor.Dom.ComparerApplication;
	using Veltelio.Postprocessor.UI.ApplicationGui;

	public class guiComparerPropertyCellHeader : guiComparerPropertyCell
	{
		public guiComparerPropertyCellHeader()
		{
			View = guiVisualStyleCellHeader.Default;
		}
	}
}
