/*
 * Handler signature for OnProgress: the current step and the total.
 */
namespace Interop.pmpCore48
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _IpmpCoreLink48Events_OnProgressEventHandler([In] int a_i_cur_step, [In] int a_i_total);
}
