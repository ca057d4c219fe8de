namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A named number format: width and width mode, sign, zero handling, exponent and text case.
    /// Decimal places and scaling are split into separate Metric and Imperial parts.
    /// </summary>
    [ComVisible(true), Guid("B66EEE1C-7182-4985-83A4-54CB1B4F18D7")]
    public interface IFormatRO : INamedRO, IIdentifiedRO
    {
        /// <summary>
        /// DecimalSeparator is a bool here, whereas IGeneralRO exposes the separator text itself as
        /// a string.
        /// </summary>
        bool DecimalSeparator { get; }

        eDecimalZero DecimalZero { get; }

        eDependency Dependency { get; }

        string Description { get; }

        int Exponent { get; }

        IFormatUnitDependentPartRO Imperial { get; }

        eIntegerZero IntegerZero { get; }

        bool LeadingZeros { get; }

        IFormatUnitDependentPartRO Metric { get; }

        eOutputToTape OutputToTape { get; }

        eSignOutput SignOutput { get; }

        bool TrailingZeros { get; }

        int Width { get; }

        eWidthMode WidthMode { get; }

        eTextCase TextCase { get; }
    }
}
