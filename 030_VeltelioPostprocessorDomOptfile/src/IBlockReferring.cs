namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// A block item that also reports an integer Count. Unlike the RO interfaces, it is not
    /// COM-visible.
    /// </summary>
    public interface IBlockReferring : IBlockItem
    {
       int Count { get; }
    }
}
