/*
 * Preset kinds, each mapped by PlainTextDefinition to its lower-case text token.
 */
using System;
using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Preset type enumeration
    /// </summary>
    [ComVisible(true)]
    [Guid("5D2ACD09-5B4E-46e4-A89B-3FD2A4182E29")]
    public enum eAccPresetType
    {
        /// <summary>
        /// With no explicit values, members are numbered from 0 in declaration order, so
        /// PresetSimple is 0 and PresetAsMxs is 5; reordering the members changes these numbers.
        /// </summary>
        [PlainTextDefinition( "preset simple" )]
        PresetSimple,

        [PlainTextDefinition( "preset tool length" )]
        PresetToolLength,

        [PlainTextDefinition( "preset rtcp" )]
        PresetRTCP,

        [PlainTextDefinition( "preset wp" )]
        PresetWp,

        [PlainTextDefinition( "preset as 3plus2" )]
        PresetAs3plus2,

        [PlainTextDefinition( "preset as mxs" )]
        PresetAsMxs
    }
}
