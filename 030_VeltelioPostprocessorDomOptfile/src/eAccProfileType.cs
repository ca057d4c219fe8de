using System;
using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Profile type enumeration:
    ///  providing info about what profile is in use
    /// </summary>
    [ComVisible(true)]
    [Guid("4B53C730-AF2C-45b6-A0C0-D7B913B4ECD8")]
    public enum eAccProfileType
    {
        /// <summary>
        /// Text forms are given by PlainTextDefinition.
        /// </summary>
        [PlainTextDefinition("3axis")]
        Axis3,
        
        /// <summary>
        /// Multi-axis without RTCP.
        /// </summary>
        [PlainTextDefinition("multi axis no rtcp")]
        MultiAxisNoRtcp,
      
        /// <summary>
        /// Multi-axis with RTCP.
        /// </summary>
        [PlainTextDefinition("multi axis rtcp")]
        MultiAxisRtcp,
        
        /// <summary>
        /// Numeric values come from order, 0 to 3.
        /// </summary>
        [PlainTextDefinition("multi axis rtcp 3plus2")]
        MultiAxisRtcp3plus2
    }
}
