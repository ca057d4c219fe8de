using System;

namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// A named, cloneable element that notifies its parent and accepts visitors of type V;
    /// the items of a domNamedElementList.
    /// </summary>
    public interface INamedElement<V> : INamed, IChild, INotifierElement, IAcceptor<V>, ICloneable
    {
    }
}
