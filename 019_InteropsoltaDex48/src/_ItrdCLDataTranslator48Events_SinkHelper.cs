/*
 * Receives calls from the COM event source and passes each one to a managed delegate. The event
 * provider creates one sink per added handler and sets one delegate field plus the Advise cookie,
 * leaving the other three delegate fields null. It then keeps the sink in its list until the
 * matching remove.
 */
namespace Interop.soltaDex48
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///    Sink object that is advised on the translator's connection point.
    ///    Each received event is forwarded to the delegate this sink holds.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)))]
    public sealed class _ItrdCLDataTranslator48Events_SinkHelper : _ItrdCLDataTranslator48Events
    {
        /// <summary>
        /// Public so the provider can set the handler when it adds a sink and read it back when it
        /// matches a removal.
        /// </summary>
        public _ItrdCLDataTranslator48Events_OnProgressEventHandler m_OnProgressDelegate;
        
        public _ItrdCLDataTranslator48Events_OnCompletedEventHandler m_OnCompletedDelegate;
        
        public _ItrdCLDataTranslator48Events_OnErrorEventHandler m_OnErrorDelegate;
        
        public _ItrdCLDataTranslator48Events_OnMessageEventHandler m_OnMessageDelegate;
        
        /// <summary>
        /// The cookie returned by Advise; the provider passes it to Unadvise when this sink is
        /// removed.
        /// </summary>
        public int m_dwCookie;
        
        internal _ItrdCLDataTranslator48Events_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnCompletedDelegate = null;
            m_OnErrorDelegate = null;
            m_OnMessageDelegate = null;
        }
        
        #region _ItrdCLDataTranslator48Events Members
        
        /// <summary>
        /// Each forwarding method does nothing when its delegate is null, so a sink advised for one
        /// event silently ignores the other three.
        /// </summary>
        public void OnProgress(int curStep, int total)
        {
            if (m_OnProgressDelegate != null)
                m_OnProgressDelegate(curStep, total);
        }
        
        public void OnCompleted(int curStep, int total, int errorCode, string file)
        {
            if (m_OnCompletedDelegate != null)
                m_OnCompletedDelegate(curStep, total, errorCode, file);
        }
        
        public void OnError(int errorCode, string description)
        {
            if (m_OnErrorDelegate != null)
                m_OnErrorDelegate(errorCode, description);
        }
        
        public void OnMessage(int errorCode, string description)
        {
            if (m_OnMessageDelegate != null)
                m_OnMessageDelegate(errorCode, description);
        }
        #endregion
    }
}
