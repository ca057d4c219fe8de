namespace Interop.soltaDex48
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Delegate definition: _ItrdCLDataTranslator48Events_OnProgressEventHandler.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ItrdCLDataTranslator48Events_OnProgressEventHandler([In()] int a_i_cur_step, [In()] int a_i_total);
}
