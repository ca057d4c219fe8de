/*
 * Angle styles for rotary axis parameters, each carrying a localised description key and a
 * plain-text token.
 */
using System;

using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    [ComVisible(true)]
    [Guid("719B25AA-EAD4-462d-9814-43F0B3661262")]
    public enum eAngleStyles
    {
        /// <summary>
        /// With no explicit values, members are numbered in order: Winding is 0, ANSI is 1,
        /// Mathematical is 2 and Relative is 3.
        /// </summary>
        [DescriptionLocalised("sWinding")]
        [PlainTextDefinition("winding")]
        Winding,

        [DescriptionLocalised("sANSIEIARS274D")]
        [PlainTextDefinition("ansi")]
        ANSI,

        /// <summary>
        /// Mathematical (x positive,90 degree creates positive y-coordinate)
        /// </summary>
        [DescriptionLocalised( "sMathematical" )]
        [PlainTextDefinition("math")]
        Mathematical,
        
        [DescriptionLocalised("sRelative")]
        [PlainTextDefinition("relative")]
        Relative
    }
}
