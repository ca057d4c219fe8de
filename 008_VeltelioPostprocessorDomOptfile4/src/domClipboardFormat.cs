/*
 * Kinds of clipboard content. Empty is value 0 and the only member without a Description, so a
 * description lookup on Empty finds no attribute.
 */
using System.ComponentModel;

namespace Veltelio.Postprocessor.Dom.Optfile48
{
    public enum domClipboardFormat
    {
        Empty,

        [Description("PMPOST_CLIPBOARD_FORMAT")]
        Format,

        [Description("PMPOST_CLIPBOARD_PARAM")]
        Parameter,

        [Description("PMPOST_CLIPBOARD_TABLE")]
        Table,

        [Description("PMPOST_CLIPBOARD_STRUCTURE")]
        Structure,

        [Description("PMPOST_CLIPBOARD_COMMAND")]
        Command,

        [Description("PMPOST_CLIPBOARD_BLOCK_ITEM")]
        BlockList,
    }
}
