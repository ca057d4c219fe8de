/*
 * Keyed read-only list of string variables, with the same Count, ContainsKey and Get shape as
 * IParameterListRO.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible( true )]
    [Guid( "CB7FF074-582F-42DB-BE7A-C98AFF400511" )]
    public interface IStringVariableListRO
    {
        int Count{ get; }

        bool ContainsKey( string key );

        IStringVariableRO Get( string key );
    }
}
