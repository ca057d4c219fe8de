/*
 * Revision history: an index-based list of IRevisionRO entries. Each entry records an action, a
 * date, an author, an application and version, a file name and notes.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible( true )]
    [Guid( "23F68FC0-05B7-4A83-B99C-F19600A57AFA" )]
    public interface IRevisionListRO
    {
        IRevisionRO Get( int iIndex );

        int Count{ get; }
    }

    [ComVisible(true)]
    [Guid("A92B5C75-51D9-44D3-A547-BF20D4C6A9CC")]
    public interface IRevisionRO
    {
        eRevisionAction Action{ get; }

        DateTime Date{ get; }

        string Author{ get; }

        string Application{ get; }

        string Version{ get; }

        string FileName{ get; }

        string Notes{ get; }
    }
}
