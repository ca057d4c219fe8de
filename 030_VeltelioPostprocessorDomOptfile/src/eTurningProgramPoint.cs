/*
 * A COM-visible choice between tool centre and tool tip, each carrying a PlainTextDefinition
 * string and a localised description key.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("B58D67A4-2CDC-4D95-A8CC-6C5772AE2B55")]
    [ComVisible(true)]
    public enum eTurningProgramPoint
    {
        /// <summary>
        /// ToolCentre has the implicit value 0, which makes it the default.
        /// </summary>
        [PlainTextDefinition("centre")]
        [DescriptionLocalisedAttribute("sTurningToolCentre")]
        ToolCentre,
        [PlainTextDefinition("tip")]
        [DescriptionLocalisedAttribute("sTurningToolTip")]
        ToolTip
    }
}
