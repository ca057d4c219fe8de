/*
 * COM import of the translator class. Its extern members are carried out by the COM object, and
 * its events are raised through the _ItrdCLDataTranslatorEvents source interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.soltaDex
{
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("127E5929-5188-40D7-BFFC-74CCE3DC14C5")]
    [ComSourceInterfaces("Interop.soltaDex._ItrdCLDataTranslatorEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport]
    public class trdCLDataTranslatorClass : ItrdCLDataTranslator, trdCLDataTranslator, _ItrdCLDataTranslatorEvents_Event
    {
        /// <summary>
        /// Convert takes the text as a BSTR and an int flag, and returns a bare IUnknown that the
        /// caller must cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [DispId(12)]
        public virtual extern object Convert([MarshalAs(UnmanagedType.BStr), In] string a_bstr_cldata, [In] int a_b_simplified);

        /// <summary>
        /// Terminate takes no arguments and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void Terminate();
    }
}
