namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The per-unit part of a format: decimal places, scale factor, linear units, and the string
    /// used for zero.
    /// </summary>
    [ComVisible(true), Guid("9E880E4E-0C71-4F8B-9FA5-5F9828F9E32F")]
    public interface IFormatUnitDependentPartRO
    {
        int DecimalPlaces { get; }

        double ScaleFactor { get; }

        eUnitsLinear Units { get; }

        string ZeroString { get; }
    }
}
