/*
 * Read-only view of any parameter: identity, category, format, value type, output prefix and
 * postfix, table usage, numeric settings and flags. The axis, rotary axis, cycle and drilling
 * views extend it. The value sits behind ParameterValue, an IParameterValueRO whose own Parent is
 * again an IParameterRO.
 */
using System;

using System.Runtime.InteropServices;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Public part of class domParameterBase
    /// </summary>
    [ComVisible(true)]
    [Guid("36AC4286-6BD1-4B11-ADAE-7A54B8F716FC")]
    public interface IParameterRO
    {
        string Id{ get; }

        string Name{ get; }
        
        eParameterCategory Category{ get; }

        eParameterBelonging BelongsTo{ get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets initialisation context
        /// </summary>
        string InitialisationContext { get; }

        IFormatRO Format { get; }

        eIncrementality Incremental { get; }

        eTableUsage TableUsage{ get; }

        bool IsAxis { get; }

        bool IsCoordinate { get; }

        bool IsGeneric { get; }

        bool IsInitialised { get; }

        bool IsReadOnly { get; }

        bool IsUser { get; }

        IParameterValueRO ParameterValue{ get; }

        string Postfix{ get; }

        string Prefix{ get; }

        eValueType ValueType{ get; }

        eParameterType Type{ get; }
        
        /// <summary>
        /// Returns the owning list, an IParameterListRO, which looks parameters up by key.
        /// </summary>
        IParameterListRO Parent{ get; }

		eNcbType NcbType { get; }
        
        int NcbParam1 { get; }

        int NcbParam2 { get; }

        eNcbUnits Units { get; }

        bool IsTranslatable { get; }

        /// <summary>
        /// Returns another IParameterRO, so one parameter can refer to a second one through this
        /// property.
        /// </summary>
        IParameterRO MasterParameter { get; }

        eParameterSourceType SourceType { get; }
    }
}
