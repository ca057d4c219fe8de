namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A named, identified link that points to an IParameterRO and carries a Positive flag.
    /// </summary>
    [ComVisible(true), Guid("AB04FE91-1CFD-43FF-A33C-50CA83CBAE74")]
    public interface ILinkRO : INamedRO, IIdentifiedRO
    {
        IParameterRO Reference { get; }

        bool Positive { get; }
    }
}
