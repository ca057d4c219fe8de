using Veltelio.Postprocessor.Dom.Fundamental;
using Veltelio.Postprocessor.Dom.Optfile;

namespace Veltelio.Postprocessor.UI.ComparerGui
{
    public partial class guiComparisonBlockItemListViewBase
    {
        /// <summary>
        /// A link assigned to a cell property refreshes the item that holds the link.
        /// </summary>
        private void OnCellPropertyAssign(INotification a_notification)
        {
            UpdateCellProperty((((object[])a_notification.Parameters)[0] as domLink).Parent.Parent);
        }
    }
}
