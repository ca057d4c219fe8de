/*
 * Enums for debug graphics: the kinds of element that are drawn, which row borders to draw, and
 * the type of a move.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    public enum eDebugElementType
    {
        MoveRapid = 0,
        MoveLinear,
        MoveCircular,
        DotLineEnd,
        DotCircleCenter,
        Tool,
        BoundBlock,
        Axes
    }

    public enum eDebugRowBorder
    {
        None = 0,
        Top,
        Bottom,
        TopAndBottom
    }

    /// <summary>
    /// Unknown is -1, so Linear is 0, Rapid 1 and Circular 2, an order that differs from
    /// eDebugElementType, where MoveRapid is 0 and MoveLinear 1.
    /// </summary>
    public enum eMoveType
    {
        Unknown = -1,
        Linear,
        Rapid,
        Circular
    }
}
