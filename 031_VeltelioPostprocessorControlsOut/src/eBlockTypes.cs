/*
 * Internal enums that classify debug block items and blocks, each with Unknown set to -1, so the
 * named kinds are numbered from zero.
 */
namespace Veltelio.Postprocessor.Controls.OutputView
{
    internal enum eBlockItemType
    {
        Unknown = -1,
        /// <summary>
        /// Text is 0, Parameter 1, and so on up to StructureEnd at 7.
        /// </summary>
        Text,
        Parameter,
        Table,
        NestedText,
        SimpleText,
        Comment,
        StructureStart,
        StructureEnd,
    }

    internal enum eBlockType
    {
        Unknown = -1,
        Block,
        NestedCommand,
        Table,
        NestedText,
    }
}
