/*
 * Exposes a machine Definition string and a lookup of geometry elements by path.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(true), Guid("793ABD46-469F-4C3D-AB21-D5CEAF9C3A6A")]
    public interface IMachineInfo
    {
        string Definition
        {
            get;
        }
        /// <summary>
        /// The result is marshaled to COM as a bare IUnknown, so callers must query it for a usable
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetGeometryElement(string a_path);
    }
}
