/*
 * Debug element control that draws itself at a given point and reports its height, its text and
 * every row it contains. It can also check whether it holds a given cell.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using System.Collections.Generic;
    using System.Drawing;
    using Veltelio.Postprocessor.Dom.Fundamental;

    public interface IRowControl : IDebugElementControl, IAcceptor<IDebugControlVisitor>
    {
        void Draw(uicPaintArgument a_gfx, Point a_point);
        bool ContainsCell(uicCellBase a_cell);

        IEnumerable<uicBlockRow> AllRows { get; }
        int Height { get; }

        string Text { get; }
    }
}
