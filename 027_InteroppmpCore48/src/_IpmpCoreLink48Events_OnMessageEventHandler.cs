/*
 * Handler signature for OnMessage; it has the same shape as the OnError handler.
 */
namespace Interop.pmpCore48
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IpmpCoreLink48Events_OnMessageEventHandler([In] int a_i_error_code, [In, MarshalAs(UnmanagedType.BStr)] string a_bstr_description);
}
