namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A command that also reports an integer Index. INamedRO and IIdentifiedRO repeat bases that
    /// ICommandRO already has.
    /// </summary>
    [ComVisible(true), Guid("DD22498D-3822-4ea7-AFE0-145F0FFCEFEC")]
    public interface ICommandGenericRO : ICommandRO, INamedRO, IIdentifiedRO
    {
        int Index { get; }
    }
}
