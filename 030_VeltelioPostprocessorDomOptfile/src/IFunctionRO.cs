namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM view of a user function of the script.
    /// </summary>
    [ComVisible(true), Guid("A0D5340C-AEBE-45B8-80DA-CB17F3ACBECC")]
    public interface IFunctionRO : IIdentifiedRO
    {
        string Name { get; }
    }
}
