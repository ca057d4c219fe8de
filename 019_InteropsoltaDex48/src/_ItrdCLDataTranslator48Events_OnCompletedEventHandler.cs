namespace Interop.soltaDex48
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Delegate definition: _ItrdCLDataTranslator48Events_OnCompletedEventHandler.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ItrdCLDataTranslator48Events_OnCompletedEventHandler([In()] int a_i_cur_step, [In()] int a_i_total, [In()] int a_i_error_code, [In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_file);
}
