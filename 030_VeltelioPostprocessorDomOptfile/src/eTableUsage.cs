/*
 * A COM-visible Flags enum in which All is 3, the bitwise OR of Tool (1) and Toolpath (2).
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    [Guid("E002087E-C5D0-4d14-9A64-65AB16EA58D1")]
    [ComVisible(true)]
    [Flags]
    public enum eTableUsage
    {
        /// <summary>
        /// None is 0, so it is both the empty flag set and the default value.
        /// </summary>
        None = 0,
        Tool = 1,
        Toolpath = 2,
        All = 3
    }
}
