namespace Interop.soltaDex48
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dual interface of trdCLDataTranslator48Class
    /// </summary>
    [ComImport()]
    [Guid("89E6C5B0-A477-4CCD-B4D2-8F5C2E87C970")]
    [TypeLibType((System.Int16)(((System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual))))]
    public interface ItrdCLDataTranslator48
    {
        
        // Methods:
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReadCLDATA([In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_cldata, [In()] int a_i_output_mode, [In()] [MarshalAs(UnmanagedType.IUnknown)] object a_punk_core);
        
        // Methods:
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object ReadCLDATA2XML([In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_cldata);
        
        // Methods:
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModulePath();
        
        // Methods:
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Terminate();
        
        // Methods:
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Break();
    }
}
