namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Getters for drilling cycle settings: vertical and polar axis modes, a multi-axis drilling
    /// flag alongside its availability, the setup position, and the collection of supported cycles.
    /// </summary>
    [ComVisible(true), Guid("D06CF713-0EFA-4B39-8FCC-0D83B5281CE1")]
    public interface ICannedCyclesRO
    {
        eAxisMode VerticalDrilling { get; }
        bool MultiaxisDrilling { get; }
        bool IsMultiaxisDrillingAvailable { get; }
        eDrillingSetupPosition SetupPosition { get; }
        ISupportedCyclesCollectionRO Supported { get; }
        eAxisMode PolarDrillingMode { get; }
    }
}
