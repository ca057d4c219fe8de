namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM view of a parameter defined by the user.
    /// </summary>
    [ComVisible(true), Guid("F030099D-764C-4C70-9D1D-D37DD3891419")]
    public interface IParameterUserRO : IParameterRO
    {
    }
}
