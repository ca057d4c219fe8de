namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Reports whether a cycle with an integer id is supported, and returns an object property
    /// selected by ePropertyId.
    /// </summary>
    [ComVisible(true), Guid("D85346AF-94F2-43b5-8494-9E6C0754B17A")]
    public interface IOptfileExternalInfo
    {
        bool IsCycleSupported(int a_id);
        object GetProperty(ePropertyId a_id);
    }
}
