/*
 * Adds a settable eDependency to IBlockItem. The long base list repeats interfaces that IBlockItem
 * already inherits.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;

    public interface IBlockItemWithDependency : IBlockItem, IEquatable<IBlockItem>, IAcceptor<IOptfileVisitorOfBlockList>, IChild<IBlockAggregator>, IChild, IChildRO, ICloneable, IReferring
    {
        eDependency Dependency { get; set; }
    }
}
