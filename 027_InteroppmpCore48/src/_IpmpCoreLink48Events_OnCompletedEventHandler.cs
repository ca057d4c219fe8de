/*
 * Handler signature for the core's OnCompleted event, matching the parameters of DispId 2.
 */
namespace Interop.pmpCore48
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IpmpCoreLink48Events_OnCompletedEventHandler([In] int a_i_cur_step, [In] int a_i_total, [In] int a_i_error_code, [In, MarshalAs(UnmanagedType.BStr)] string a_bstr_file);
}
