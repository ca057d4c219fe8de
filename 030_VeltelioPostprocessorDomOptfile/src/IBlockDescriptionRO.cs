/*
 * Exposes HtmlText plus block state flags and an eBlockType. It repeats several IBlockRO members
 * without deriving from IBlockRO, so the two interfaces are not interchangeable.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("BD194178-42DC-4394-A7A9-5219856B904C")]
    public interface IBlockDescriptionRO : IChildRO, IOptfileElementArrayListRO
    {

        string HtmlText { get; }

        bool Disabled { get; }

        bool IsComplete { get; }

        bool IsEmpty { get; }

        bool IsNestedCommand { get; }

        bool IsConditionMarker { get; }

        bool IsNull { get; }

        eBlockType BlockType { get; }
    }
}
