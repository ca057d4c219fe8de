namespace Interop.soltaDex48
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Delegate definition: _ItrdCLDataTranslator48Events_OnErrorEventHandler.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ItrdCLDataTranslator48Events_OnErrorEventHandler([In()] int a_i_error_code, [In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_description);
}
