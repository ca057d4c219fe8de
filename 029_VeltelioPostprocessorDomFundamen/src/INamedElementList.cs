namespace Veltelio.Postprocessor.Dom.Fundamental
{
    /// <summary>
    /// A map of named elements that is itself the child of a parent of type P and passes the
    /// notifications of its items on to that parent.
    /// </summary>
    public interface INamedElementList<C, P> : IMapListOfNamed<C>, IChild<P>, INotifierElement
        where C : INamed
        where P : class
    {
    }
}
