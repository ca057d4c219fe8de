/*
 * A COM-visible choice of degrees or radians; each member carries a PlainTextDefinition string and
 * a localised description key, and Degrees is 0, the default.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("44635720-9C0E-4dcc-80EB-302218E39676")]
    [ComVisible(true)]
    public enum eUnitsAngular
    {
        [PlainTextDefinition("degrees")]
        [DescriptionLocalisedAttribute("sDegrees")]
        Degrees,
        [PlainTextDefinition("radians")]
        [DescriptionLocalisedAttribute("sRadians")]
        Radians
    }
}
