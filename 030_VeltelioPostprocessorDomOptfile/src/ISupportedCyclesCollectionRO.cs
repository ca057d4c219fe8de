/*
 * Lookup of supported cycles: indexing by an eCycleType gives a bool, and Count gives the number
 * of entries.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("7E16D458-12D3-43C7-BCE8-3A5E6E25CC0A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISupportedCyclesCollectionRO
    {
        bool this[ eCycleType a_key  ]{get;}

        int Count{get;}
    }
}
