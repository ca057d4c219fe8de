using System.Collections;

namespace Veltelio.Postprocessor.Dom.OptfileComparer.Wrappers
{
    /// <summary>
    /// Untyped view of a wrapper list, as property grids and the comparer's tree read it.
    /// </summary>
    public interface IWrapperList : IList
    {
    }
}
