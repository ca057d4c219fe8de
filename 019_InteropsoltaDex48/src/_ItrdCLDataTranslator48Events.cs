namespace Interop.soltaDex48
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dispatch event interface of trdCLDataTranslator48Class.
    /// </summary>
    [ComImport()]
    [Guid("048A8BA3-A5AA-49AC-9FFF-D6859D344590")]
    [TypeLibType((System.Int16)(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable))]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ItrdCLDataTranslator48Events
    {
        
        // Methods:
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnProgress([In()] int a_i_cur_step, [In()] int a_i_total);
        
        // Methods:
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnCompleted([In()] int a_i_cur_step, [In()] int a_i_total, [In()] int a_i_error_code, [In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_file);
        
        // Methods:
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnError([In()] int a_i_error_code, [In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_description);
        
        // Methods:
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnMessage([In()] int a_i_error_code, [In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_description);
    }
}
