/*
 * Element of the debug model that accepts model visitors and exposes its parent element, its
 * parent command and where its text starts.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using Veltelio.Postprocessor.Dom.Fundamental;

    public interface IDebugElement : IAcceptor<IDebugModelVisitor>
    {
        dbgParentElementBase ParentElement { get; }
        dbgCommand ParentCommand { get; }
        long TextStart { get; }
    }
}
