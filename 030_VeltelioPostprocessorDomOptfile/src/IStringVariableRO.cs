/*
 * One string variable: an identifier and its string value, both read-only.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible( true )]
    [Guid( "8B6BE4D5-EA51-442F-8F8E-6C811FD6E824" )]
    public interface IStringVariableRO
    {
        string Id{ get; }

        string Value{ get; }
    }
}
