/*
 * Common COM-visible getters for block items: one Is* flag per item kind, the output-to-tape mode,
 * and the position as a type plus an integer value. The parameter, structure, text and column
 * interfaces extend it.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("02721767-4289-4D9F-997A-75429A6B0F0E")]
    public interface IBlockItemRO : IChildRO
    {
        bool IsBlockNumber { get; }

        bool IsColumn { get; }

        bool IsNestedCommand { get; }

        bool IsNestedText { get; }

        bool IsNull { get; }

        bool IsParameter { get; }

        bool IsParameterAssigned { get; }

        bool IsStructure { get; }

        bool IsTable { get; }

        bool IsText { get; }

        eOutputToTape OutputToTape { get; }

        eBlockItemPosition PositionType { get; }

        int PositionValue { get; }
    }
}
