/*
 * These are the callbacks the 4.8 core raises while it processes: progress, completion, errors,
 * messages and parameter edits. Each callback is matched to its handler by its DispId alone.
 */
namespace Interop.pmpCore48
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dispatch-only event interface of pmpCoreLink48Class. The core calls it through
    /// IDispatch::Invoke by the DispIds below; _IpmpCoreLink48Events_SinkHelper implements it.
    /// </summary>
    [ComImport, Guid("5392C393-3E4E-4A6E-9FA7-003314948839"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IpmpCoreLink48Events
    {
        /// <summary>
        /// Reports a_i_cur_step out of a_i_total. With PreserveSig, the signature is used exactly
        /// as declared.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnProgress([In] Int32 a_i_cur_step, [In] Int32 a_i_total);

        /// <summary>
        /// Carries the final step count together with an error code and a file name passed as a
        /// BSTR.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnCompleted([In] Int32 a_i_cur_step, [In] Int32 a_i_total, [In] Int32 a_i_error_code, [In, MarshalAs(UnmanagedType.BStr)] String a_bstr_file);

        /// <summary>
        /// OnError and OnMessage have the same signature, so only DispId 3 or 4 tells them apart.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnError([In] Int32 a_i_error_code, [In, MarshalAs(UnmanagedType.BStr)] String a_bstr_description);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnMessage([In] Int32 a_i_error_code, [In, MarshalAs(UnmanagedType.BStr)] String a_bstr_description);

        /// <summary>
        /// The value arrives as a VARIANT (UnmanagedType.Struct), so its managed type depends on
        /// what the core puts into it.
        /// </summary>
        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnEditParam([In, MarshalAs(UnmanagedType.BStr)] String a_bstr_reg, [In, MarshalAs(UnmanagedType.Struct)] object a_vt_value);
    }
}
