/*
 * One translation with a language id and contents; its entries are read by position, and GetKey
 * and GetValue share the same index.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("56B059BB-F7E3-4B83-9D25-B584FF1CE2FC")]
    public interface ITranslationRO
    {
        string Contents{ get;}

        string LanguageId{ get;}

        int Count{ get; }

        string GetKey( int pos );

        string GetValue( int pos );
    }
}
