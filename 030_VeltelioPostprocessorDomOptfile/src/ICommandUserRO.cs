namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM view of a command defined by the user.
    /// </summary>
    [ComVisible(true), Guid("8C82640F-C088-4015-B8EF-9A54F99970FB")]
    public interface ICommandUserRO : ICommandRO
    {
    }
}
