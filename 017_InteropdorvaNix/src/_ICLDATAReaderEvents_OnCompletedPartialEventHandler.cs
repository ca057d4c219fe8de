/*
 * Delegate for one finished output part, giving its part number and file name.
 */
namespace Interop.dorvaNix
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void _ICLDATAReaderEvents_OnCompletedPartialEventHandler([In] int a_i_part_number, [In, MarshalAs(UnmanagedType.BStr)] string a_bstr_file_name);
}
