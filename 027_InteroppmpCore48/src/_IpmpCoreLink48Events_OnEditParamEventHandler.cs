/*
 * Handler for OnEditParam; the value arrives as an object marshalled from a VARIANT.
 */
namespace Interop.pmpCore48
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IpmpCoreLink48Events_OnEditParamEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a_bstr_reg, [In, MarshalAs(UnmanagedType.Struct)] object a_vt_value);
}
