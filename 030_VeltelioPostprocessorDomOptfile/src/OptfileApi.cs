using System;
using System.Runtime.InteropServices;

using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Initial value, first-output flag and value type grouped for script initialisation.
    /// </summary>
    public struct ScriptFixInitTuple
    {
        /// <summary>
        /// Value to initialise with.
        /// </summary>
        public object InitialValue;
        public bool bIsFirstOutputOnInit;
        public eValueType paramValueType;
    }

    /// <summary>
    /// Defines the way how content of the xml is accessed
    /// </summary>
    [ComVisible(true)]
    [Guid("BB3EBAB2-58FC-4865-A006-9E8A1D823AA9")]
    public enum eAccessToXml
    {
        /// <summary>
        /// Members are numbered implicitly from 0 (Automatic 0 to Full 3). Inserting a member
        /// renumbers the rest, which changes the values COM clients see.
        /// </summary>
        [DescriptionLocalised("s71133126")]
        [PlainTextDefinition("automatic")]
        Automatic,

        /// <summary>
        /// No XML access.
        /// </summary>
        [DescriptionLocalised("s71133312")]
        [PlainTextDefinition("none")]
        None,

        /// <summary>
        /// Only simplified xml
        /// </summary>
        [DescriptionLocalised("sPartial")]
        [PlainTextDefinition("simplified")]
        Simplified,

        /// <summary>
        /// Simplified and HelpFile and Templates
        /// </summary>
        [DescriptionLocalised("aAllData")]
        [PlainTextDefinition("full")]
        Full,

        /// <summary>
        /// Console "-performance:sax": streamed access (processed as None)
        /// </summary>
        Sax,

        /// <summary>
        /// Console "-performance:dom": access through the model (processed as Full)
        /// </summary>
        Dom,

        /// <summary>
        /// Set to -1 so it stays outside the implicit 0-based range.
        /// </summary>
        Undefined = -1
    }
}
