/*
 * A COM-visible set of four width modes, each with a PlainTextDefinition string and a localised
 * description key; Unlimited is 0 and the default.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;
    using Fundamental;

    [Guid("2D533479-472A-4a68-8EA9-05FD6B1CB8EA")]
    [ComVisible(true)]
    public enum eWidthMode
    {
        [PlainTextDefinition("unlimited")]
        [DescriptionLocalisedAttribute("s71133193")]
        Unlimited,
        /// <summary>
        /// The PlainTextDefinition string for Limited is "maximum", not the member name.
        /// </summary>
        [PlainTextDefinition("maximum")]
        [DescriptionLocalisedAttribute("s71133165")]
        Limited,
        [PlainTextDefinition("constant left align")]
        [DescriptionLocalisedAttribute("s71133135")]
        ConstantLeftAlign,
        [PlainTextDefinition("constant right align")]
        [DescriptionLocalisedAttribute("s71133136")]
        ConstantRightAlign
    }
}
