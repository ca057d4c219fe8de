/*
 * Exposes a side-by-side comparison control as paired members, one set suffixed 1 and one suffixed
 * 2, plus the vertical split container that holds them.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Veltelio.Postprocessor.Controls.GeneralControls;

    public interface IComparerFileControl
    {
        SplitContainer SplitContainerVertical { get; }

        uicDiffRuler DiffRuler1 { get; }
        uicDiffRuler DiffRuler2 { get; }

        uicOutputDataList<uicTextLineInfo> Lines1 { get; }
        uicOutputDataList<uicTextLineInfo> Lines2 { get; }

        /// <summary>
        /// These are mutable lists, so callers can add or clear diff items directly through the
        /// interface.
        /// </summary>
        List<uicComparisonTextBlockDiff> DiffItemList1 { get; }
        List<uicComparisonTextBlockDiff> DiffItemList2 { get; }
    }
}
