/*
 * Declares the COM class through which managed code creates and calls the translator. Every member
 * is extern, so the runtime forwards each call to the COM object; the methods use the same
 * DispIds, 11 through 15, as ItrdCLDataTranslator48. The ComSourceInterfaces attribute names
 * _ItrdCLDataTranslator48Events as the interface whose calls the object raises as events. Handlers
 * for those events are typed by the four delegate types declared alongside.
 */
namespace Interop.soltaDex48
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Creatable COM class of the translator; its events are raised through
    /// _ItrdCLDataTranslator48Events.
    /// </summary>
    [ComImport()]
    [TypeLibType((System.Int16)(((System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate))))]
    [Guid("9B81C56E-7470-4D7D-935A-3A8D427D117E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Interop.soltaDex48._ItrdCLDataTranslator48Events\0\0")]
    public class trdCLDataTranslator48Class : ItrdCLDataTranslator48, trdCLDataTranslator48, _ItrdCLDataTranslator48Events_Event
    {
        
        // Methods:
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReadCLDATA([In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_cldata, [In()] int a_i_output_mode, [In()] [MarshalAs(UnmanagedType.IUnknown)] object a_punk_core);
        
        // Methods:
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object ReadCLDATA2XML([In()] [MarshalAs(UnmanagedType.BStr)] string a_bstr_cldata);
        
        // Methods:
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string GetModulePath();
        
        // Methods:
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Terminate();
        
        // Methods:
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Break();
        
        // Events:
        public virtual extern event _ItrdCLDataTranslator48Events_OnProgressEventHandler OnProgress;
        
        /// <summary>
        /// Its handler receives the current step, the total, an error code and a file string, in
        /// the order the event interface declares them.
        /// </summary>
        public virtual extern event _ItrdCLDataTranslator48Events_OnCompletedEventHandler OnCompleted;
        
        /// <summary>
        /// OnError and OnMessage share one parameter shape, an error code and a description string,
        /// but they have separate delegate types and are subscribed separately.
        /// </summary>
        public virtual extern event _ItrdCLDataTranslator48Events_OnErrorEventHandler OnError;
        
        public virtual extern event _ItrdCLDataTranslator48Events_OnMessageEventHandler OnMessage;
    }
}
