/*
 * Control that shows one debug element and accepts control visitors; it exposes that element, its
 * selection position, its first text line, its line count and its name.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using Veltelio.Postprocessor.Dom.Fundamental;

    public interface IDebugElementControl : IAcceptor<IDebugControlVisitor>
    {
        IDebugElement Element { get; }
        uicDebugSelectionPosition Position { get; }
        int TextLinePosition { get; }
        int LinesCount { get; }
        string Name { get; }
    }
}
