/*
 * Defines an item held in an IBlockAggregator. It exposes its parent list, its flat Index, a 2D
 * position string and the top-level list, can remove itself, and reports its kind through Is*
 * flags.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;

    public interface IBlockItem : IEquatable<IBlockItem>, IAcceptor<IOptfileVisitorOfBlockList>, IChild<IBlockAggregator>, IChild, IChildRO, ICloneable, IReferring
    {
        /// <summary>
        /// C must be an IBlockAggregator with a public parameterless constructor, so the method can
        /// create whichever list type the caller chooses.
        /// </summary>
        C CreateParentList<C>() where C : IBlockAggregator, new();

        void RemoveItselfFromParent();

        string Position2D { get; }

        int Index { get; }
        IBlockAggregator TopParentList { get; }

        bool IsBlockNumber { get; }

        bool IsColumn { get; }

        bool IsNestedCommand { get; }

        bool IsNestedText { get; }

        bool IsConditionMarker { get; }

        bool IsNull { get; }

        bool IsParameter { get; }

        bool IsParameterAssigned { get; }

        bool IsStructure { get; }

        bool IsTable { get; }

        bool IsText { get; }

        domBlock ParentBlock { get; }

        eBlockItemPosition PositionType { get; set; }

        int PositionValue { get; set; }

        domBlockItemPosition ItemPosition { get; set; }
    }
}
