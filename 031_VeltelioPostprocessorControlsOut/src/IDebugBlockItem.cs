/*
 * Describes a named debug element that holds child elements, accepts model visitors and carries a
 * string value.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    using System.Collections.Generic;
    using Veltelio.Postprocessor.Dom.Fundamental;

    public interface IDebugBlockItem : IDebugElement, IAcceptor<IDebugModelVisitor>, IValuate
    {
        [Comparable]
        IEnumerable<IDebugElement> Items { get; }

        string Name { get; }
    }
}
