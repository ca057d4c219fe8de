/*
 * Serves as the COM event sink that a connection point calls back into: each callback method
 * forwards its arguments to the matching delegate field when that field is set, and otherwise does
 * nothing. The provider fills one delegate field and the cookie on each sink, so every sink
 * answers only the one event it was advised for.
 */
namespace Interop.pmpCore48
{
    using System;
    using System.Runtime.InteropServices;

    // define the support class supporting connection to ConnectionPoint...
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _IpmpCoreLink48Events_SinkHelper : _IpmpCoreLink48Events
    {
        public _IpmpCoreLink48Events_OnProgressEventHandler m_OnProgressDelegate = null;
        public _IpmpCoreLink48Events_OnCompletedEventHandler m_OnCompletedDelegate = null;
        public _IpmpCoreLink48Events_OnErrorEventHandler m_OnErrorDelegate = null;
        public _IpmpCoreLink48Events_OnMessageEventHandler m_OnMessageDelegate = null;
        public _IpmpCoreLink48Events_OnEditParamEventHandler m_OnEditParamDelegate = null;
        /// <summary>
        /// Cookie from Advise, stored by the provider and passed to Unadvise on removal; 0 until
        /// Advise returns.
        /// </summary>
        public Int32 m_dwCookie = 0;

        internal _IpmpCoreLink48Events_SinkHelper()
        {
        }

        #region _IpmpCoreLink48Events Member

        /// <summary>
        /// Arguments are forwarded unchanged; an exception thrown by the handler propagates out of
        /// this call to the COM caller.
        /// </summary>
        public void OnProgress(Int32 a, Int32 b)
        {
            if (m_OnProgressDelegate != null)
            {
                m_OnProgressDelegate(a, b);
            }

        }

        public void OnCompleted(Int32 a, Int32 b, Int32 c, String d)
        {
            if (m_OnCompletedDelegate != null)
            {
                m_OnCompletedDelegate(a, b, c, d);
            }

        }

        public void OnError(Int32 a, String b)
        {
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(a, b);
            }

        }

        public void OnMessage(Int32 a, String b)
        {
            if (m_OnMessageDelegate != null)
            {
                m_OnMessageDelegate(a, b);
            }

        }
        public void OnEditParam(String a, object b)
        {
            if (m_OnEditParamDelegate != null)
            {
                m_OnEditParamDelegate(a, b);
            }

        }

        #endregion
    }
}
