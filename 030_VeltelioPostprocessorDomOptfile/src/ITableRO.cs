/*
 * Read-only table definition: its columns, heading and total string, separators, comment markers
 * with flags for custom ones, type and display flags. ConfigurationReference returns another
 * ITableRO, so one table can point to a second table.
 */
using System;

using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("BBE461F9-E094-430C-8463-6907B9EE1579")]
    public interface ITableRO : INamedRO, IIdentifiedRO
    {
        domColumnList Columns{ get; }

        string CommentEnd{ get; }

        bool IsCustomCommentEnd{ get; }

        string CommentStart{ get; }

        bool IsCustomCommentStart{ get; }

        ITableRO ConfigurationReference{ get; }

        string Description{ get; }

        string Heading{ get; }

        string HorizontalSeparator{ get; }

        bool IsUser{ get; }

        bool OutputHeading{ get; }

        string TotalString{ get; }

        eTableType Type{ get; }

        string VerticalSeparator{ get; }

        bool ViewAsComment{ get; }
    }
}
