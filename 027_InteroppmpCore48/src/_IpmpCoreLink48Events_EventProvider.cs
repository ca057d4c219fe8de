/*
 * Connects .NET event handlers to a COM object's connection point for the _IpmpCoreLink48Events
 * interface. Each add_ call looks up the connection point through Init when needed, creates one
 * sink helper that holds only that handler, advises the sink and keeps it in a list. Each remove_
 * call finds the first sink whose matching delegate equals the handler, unadvises it by its cookie
 * and, if it was the last sink, releases the connection point. The connection point and the sink
 * list are shared state guarded by a monitor on this instance. Both return to null once the list
 * empties, so the next add starts over with Init.
 */
namespace Interop.pmpCore48
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Threading;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _IpmpCoreLink48Events_EventProvider : _IpmpCoreLink48Events_Event, IDisposable
    {
        #region Private Member Variables

        /// <summary>
        /// Held weakly so this provider does not keep the container alive; Init casts Target back
        /// to IConnectionPointContainer, so the container must still be reachable when the
        /// connection point is first looked up.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;
        /// <summary>
        /// Sinks currently advised, one per added handler; null until Init runs, and set back to
        /// null together with m_ConnectionPoint when the last sink is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Found on first use; null means no sinks are advised and the next add must call Init
        /// first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        #endregion

        #region Constructor

        public _IpmpCoreLink48Events_EventProvider(Object objParent)
        {
            // A non-null objParent that does not implement IConnectionPointContainer makes this
            // cast throw, so a wrong parent fails at construction rather than at the first add.
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)objParent, false);
        }

        #endregion

        #region _IpmpCoreLink48Events_Event Member

        public void add_OnProgress(_IpmpCoreLink48Events_OnProgressEventHandler _OnProgressDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iCookie;
            // Locking on this serializes the lazy Init, Advise and list updates against every
            // other add_ and remove_ method of this provider.
            Monitor.Enter(this);
            try
            {
                // Init creates the connection point and the sink list together, so testing one of
                // them covers both.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                // A new sink is made for every call, even for a handler already added: adding the
                // same delegate twice advises two sinks and needs two removes.
                sinkHelper = new _IpmpCoreLink48Events_SinkHelper();
                iCookie = 0;
                // Advise returns a cookie that identifies this subscription; it is kept on the
                // sink because Unadvise needs it later. If Advise throws, the sink never reaches
                // the list and finally still releases the lock.
                m_ConnectionPoint.Advise(sinkHelper, out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                // Only the OnProgress slot is set, so this sink ignores the other four callbacks.
                sinkHelper.m_OnProgressDelegate = _OnProgressDelegate;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void remove_OnProgress(_IpmpCoreLink48Events_OnProgressEventHandler _OnProgressDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iIndex, cnt;
            Monitor.Enter(this);
            try
            {
                // The list is null when nothing was ever added or after the last sink was removed,
                // and in that case removal does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // cnt is the count before removal, which is why cnt == 1 below means the list
                    // has just become empty.
                    cnt = m_aEventSinkHelpers.Count;
                    for (iIndex = 0; iIndex < cnt; iIndex++)
                    {
                        sinkHelper = (_IpmpCoreLink48Events_SinkHelper)m_aEventSinkHelpers[iIndex];
                        // Sinks made for other events have a null OnProgress slot and are skipped;
                        // delegate Equals compares target and method, so an equal but separate
                        // delegate instance also matches.
                        if ((sinkHelper.m_OnProgressDelegate != null) && (sinkHelper.m_OnProgressDelegate.Equals(_OnProgressDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iIndex);
                            // Example: with two sinks, removing one gives cnt 2 and keeps the
                            // connection point; removing the other gives cnt 1, which releases the
                            // connection point and nulls both fields so a later add calls Init
                            // again.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first matching sink is removed per call, and stopping here
                            // also avoids reading indices that shifted after RemoveAt.
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Same steps as add_OnProgress, storing the handler in the sink's OnCompleted slot.
        /// </summary>
        public void add_OnCompleted(_IpmpCoreLink48Events_OnCompletedEventHandler _OnCompletedDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iCookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IpmpCoreLink48Events_SinkHelper();
                iCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_OnCompletedDelegate = _OnCompletedDelegate;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching and release rules as remove_OnProgress, applied to the OnCompleted slot.
        /// </summary>
        public void remove_OnCompleted(_IpmpCoreLink48Events_OnCompletedEventHandler _OnCompletedDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iIndex, cnt;
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    cnt = m_aEventSinkHelpers.Count;
                    for (iIndex = 0; iIndex < cnt; iIndex++)
                    {
                        sinkHelper = (_IpmpCoreLink48Events_SinkHelper)m_aEventSinkHelpers[iIndex];
                        if ((sinkHelper.m_OnCompletedDelegate != null) && (sinkHelper.m_OnCompletedDelegate.Equals(_OnCompletedDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iIndex);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Same steps as add_OnProgress, storing the handler in the sink's OnError slot.
        /// </summary>
        public void add_OnError(_IpmpCoreLink48Events_OnErrorEventHandler _OnErrorDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iCookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IpmpCoreLink48Events_SinkHelper();
                iCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_OnErrorDelegate = _OnErrorDelegate;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching and release rules as remove_OnProgress, applied to the OnError slot.
        /// </summary>
        public void remove_OnError(_IpmpCoreLink48Events_OnErrorEventHandler _OnErrorDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iIndex, cnt;
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    cnt = m_aEventSinkHelpers.Count;
                    for (iIndex = 0; iIndex < cnt; iIndex++)
                    {
                        sinkHelper = (_IpmpCoreLink48Events_SinkHelper)m_aEventSinkHelpers[iIndex];
                        if ((sinkHelper.m_OnErrorDelegate != null) && (sinkHelper.m_OnErrorDelegate.Equals(_OnErrorDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iIndex);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Same steps as add_OnProgress, storing the handler in the sink's OnMessage slot.
        /// </summary>
        public void add_OnMessage(_IpmpCoreLink48Events_OnMessageEventHandler _OnMessageDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iCookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IpmpCoreLink48Events_SinkHelper();
                iCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_OnMessageDelegate = _OnMessageDelegate;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching and release rules as remove_OnProgress, applied to the OnMessage slot.
        /// </summary>
        public void remove_OnMessage(_IpmpCoreLink48Events_OnMessageEventHandler _OnMessageDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iIndex, cnt;
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    cnt = m_aEventSinkHelpers.Count;
                    for (iIndex = 0; iIndex < cnt; iIndex++)
                    {
                        sinkHelper = (_IpmpCoreLink48Events_SinkHelper)m_aEventSinkHelpers[iIndex];
                        if ((sinkHelper.m_OnMessageDelegate != null) && (sinkHelper.m_OnMessageDelegate.Equals(_OnMessageDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iIndex);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Same steps as add_OnProgress, storing the handler in the sink's OnEditParam slot.
        /// </summary>
        public void add_OnEditParam(_IpmpCoreLink48Events_OnEditParamEventHandler _OnEditParamDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iCookie;
            Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
                sinkHelper = new _IpmpCoreLink48Events_SinkHelper();
                iCookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out iCookie);
                sinkHelper.m_dwCookie = iCookie;
                sinkHelper.m_OnEditParamDelegate = _OnEditParamDelegate;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same matching and release rules as remove_OnProgress, applied to the OnEditParam slot.
        /// </summary>
        public void remove_OnEditParam(_IpmpCoreLink48Events_OnEditParamEventHandler _OnEditParamDelegate)
        {
            _IpmpCoreLink48Events_SinkHelper sinkHelper;
            int iIndex, cnt;
            Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    cnt = m_aEventSinkHelpers.Count;
                    for (iIndex = 0; iIndex < cnt; iIndex++)
                    {
                        sinkHelper = (_IpmpCoreLink48Events_SinkHelper)m_aEventSinkHelpers[iIndex];
                        if ((sinkHelper.m_OnEditParamDelegate != null) && (sinkHelper.m_OnEditParamDelegate.Equals(_OnEditParamDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(iIndex);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (cnt == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                Monitor.Exit(this);
            }

        }

        /// <summary>
        /// Asks the weakly held container for the connection point of the events interface and
        /// starts an empty sink list; callers hold the lock and call it only while
        /// m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint cp = null;
            // The interface ID is built from its 16 raw bytes and passed by ref to
            // FindConnectionPoint.
            Guid IID__IpmpCoreLink48Events; IID__IpmpCoreLink48Events = new System.Guid(new byte[] { 147, 195, 146, 83, 78, 62, 110, 74, 159, 167, 0, 51, 20, 148, 136, 57 });

            ((IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref IID__IpmpCoreLink48Events, out cp);
            m_ConnectionPoint = (IConnectionPoint)cp;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Finalize is looked up on object and invoked on this instance through reflection, then
        /// SuppressFinalize keeps the garbage collector from running it again.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
