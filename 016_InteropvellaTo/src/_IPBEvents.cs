/*
 * Declares a managed view of a COM dispatch-only interface whose three methods each take an
 * integer and a BSTR string; because calls go through IDispatch, each method is matched by its
 * DispId rather than by name or order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Interop.vellaTo
{
    /// <summary>
    /// The Guid must equal the COM interface's identifier for casts and queries to succeed.
    /// </summary>
    [ComImport]
    [Guid("D607C41F-4997-4BE8-A6DE-9E74D5F90888")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IPBEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OnError([In] int a_i_error_code, [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_description);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        void OnMessage([In] int a_i_error_code, [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_description);

        /// <summary>
        /// Unlike DispIds 1 and 2, the integer here is a part number.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        void OnCompletedPartial([In] int a_i_part_number, [In] [MarshalAs(UnmanagedType.BStr)] string a_bstr_description);
    }
}
