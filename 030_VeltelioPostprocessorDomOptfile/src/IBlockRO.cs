/*
 * Shared COM getters for blocks: disabled, complete, empty and null state, block type, and whether
 * disabling is allowed. Nested-command, nested-text, table and condition-marker interfaces build
 * on it.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("03847394-710C-4EDA-A35E-03786427BA23")]
    public interface IBlockRO : IChildRO, IOptfileElementArrayListRO
    {
        bool Disabled { get; }

        bool IsComplete { get; }

        bool IsEmpty { get; }

        bool IsNestedCommand { get; }

        bool IsConditionMarker { get; }

        bool IsNull { get; }

        eBlockType BlockType { get; }

        bool CanBeDisabled { get; }
    }
}
