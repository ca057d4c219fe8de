namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM view of a generic parameter, one that comes from the data file.
    /// </summary>
    [ComVisible(true), Guid("AB068B47-AAE4-49F9-8F52-1B3A848BD222")]
    public interface IParameterGenericRO : IParameterRO
    {
    }
}
