/*
 * Bridges the translator's COM connection-point events to .NET event handlers. The constructor
 * keeps only a weak reference to the container. The first add on any of the four events runs Init,
 * which finds the connection point and creates the sink list. Each add advises a new sink helper
 * that carries one delegate and its cookie, and each remove unadvises the first sink whose
 * delegate equals the one given. Removing the last sink releases the connection point and clears
 * both fields, so a later add starts over with Init. Every add and remove locks on the provider
 * instance, so only one thread at a time changes the list and the connection point.
 */
namespace Interop.soltaDex48
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    /// <summary>
    /// Connection point event provider for _ItrdCLDataTranslator48Events.
    /// </summary>
    internal sealed partial class _ItrdCLDataTranslator48Events_EventProvider : _ItrdCLDataTranslator48Events_Event, IDisposable
    {
        
        /// <summary>
        /// Held weakly, so this provider does not by itself keep the COM container alive. Init
        /// reads it through Target, so the container must still be reachable when the first handler
        /// is added.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per added handler, in the order they were added. It is null until
        /// Init runs and is reset to null when the last sink is removed. Removal scans from the
        /// front, so if the same delegate was added twice, the earlier sink is removed first.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null both before the first add and after the last remove; every add accessor tests this
        /// field to decide whether Init must run.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point on the container by interface ID and starts an empty sink
        /// list. It is called only from an add accessor, while the lock is held and the connection
        /// point is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmp;
            // FindConnectionPoint takes an interface ID by reference and returns the matching
            // connection point through its out parameter; this GUID, built from its 16-byte form,
            // selects which outgoing interface to subscribe to.
            System.Guid tmpGuid = new System.Guid(new byte[] {
                        163,
                        139,
                        138,
                        4,
                        170,
                        165,
                        172,
                        73,
                        159,
                        255,
                        214,
                        133,
                        157,
                        52,
                        69,
                        144});
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpGuid, out tmp);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmp));
            // Init runs again after the last remove has nulled both fields, so it always starts
            // from a new, empty list.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        #region _ItrdCLDataTranslator48Events_Event Members
        
        /// <summary>
        ///    Adds or removes an event handler for OnProgress.
        /// </summary>
        public event _ItrdCLDataTranslator48Events_OnProgressEventHandler OnProgress
        {
            add
            {
                // Locking on the provider serializes this accessor with all other add and remove
                // accessors, because they share the connection point and the sink list.
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                        this.Init();
                    // Each handler gets its own sink and its own Advise cookie, even when the same
                    // delegate is added twice. Only this sink's OnProgress field is set, so the
                    // source's other events still reach the sink, but it calls nothing for them.
                    _ItrdCLDataTranslator48Events_SinkHelper tmp = new _ItrdCLDataTranslator48Events_SinkHelper();
                    int tmp0;
                    // Advise registers the sink with the COM source and returns a cookie, which is
                    // stored on the sink because Unadvise needs it at removal. If Advise throws,
                    // the sink is never added to the list.
                    m_ConnectionPoint.Advise(tmp, out tmp0);
                    tmp.m_dwCookie = tmp0;
                    tmp.m_OnProgressDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
            }
            remove
            {
                lock (this)
                {
                    // If no handler was ever added, or all of them have been removed, the list is
                    // null and the call does nothing.
                    if ((m_aEventSinkHelpers != null))
                    {
                        // The count is taken before any removal, so it is the list's size at
                        // entry, and it decides below whether this was the last sink.
                        int tmpSinkHelperSize = m_aEventSinkHelpers.Count;
                        int tmpSinkHelperIndex = 0;
                        for (
                        ; (tmpSinkHelperIndex < tmpSinkHelperSize); tmpSinkHelperIndex = (tmpSinkHelperIndex + 1))
                        {
                            _ItrdCLDataTranslator48Events_SinkHelper tmpSinkHelper = ((_ItrdCLDataTranslator48Events_SinkHelper)(this.m_aEventSinkHelpers[tmpSinkHelperIndex]));
                            // Delegate equality compares target and method, so a new delegate
                            // built from the same instance method still matches; only the first
                            // match is removed.
                            if (((tmpSinkHelper.m_OnProgressDelegate != null) 
                                        && tmpSinkHelper.m_OnProgressDelegate.Equals(value)))
                            {
                                // The sink is removed from the list before Unadvise runs, and the
                                // loop breaks right after, so the shifted indexes are never read.
                                this.m_aEventSinkHelpers.RemoveAt(tmpSinkHelperIndex);
                                m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                // Example: with two sinks listed the size is 2, so removing one
                                // keeps the connection point; with one sink the size is 1 and the
                                // connection is torn down.
                                if ((tmpSinkHelperSize > 1))
                                    break;
                                // ReleaseComObject drops the runtime wrapper's reference to the
                                // connection point. Nulling both fields then makes the next add
                                // call Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                        // Reached whether or not a match was found, so removing a handler that was
                        // never added is silently ignored.
                        return;
                    }
                }
            }
        }
        
        /// <summary>
        ///    Adds or removes an event handler for OnCompleted.
        /// </summary>
        public event _ItrdCLDataTranslator48Events_OnCompletedEventHandler OnCompleted
        {
            // Same steps as the OnProgress add, except that the new sink carries only the
            // OnCompleted delegate.
            add
            {
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                        this.Init();
                    _ItrdCLDataTranslator48Events_SinkHelper tmp = new _ItrdCLDataTranslator48Events_SinkHelper();
                    int tmp0;
                    m_ConnectionPoint.Advise(tmp, out tmp0);
                    tmp.m_dwCookie = tmp0;
                    tmp.m_OnCompletedDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
            }
            // Same search and teardown as the OnProgress remove, matching on the OnCompleted field
            // only, so a sink added for another event never matches here.
            remove
            {
                lock (this)
                {
                    if ((m_aEventSinkHelpers != null))
                    {
                        int tmpSinkHelperSize = m_aEventSinkHelpers.Count;
                        int tmpSinkHelperIndex = 0;
                        for (
                        ; (tmpSinkHelperIndex < tmpSinkHelperSize); tmpSinkHelperIndex = (tmpSinkHelperIndex + 1))
                        {
                            _ItrdCLDataTranslator48Events_SinkHelper tmpSinkHelper = ((_ItrdCLDataTranslator48Events_SinkHelper)(this.m_aEventSinkHelpers[tmpSinkHelperIndex]));
                            if (((tmpSinkHelper.m_OnCompletedDelegate != null) 
                                        && tmpSinkHelper.m_OnCompletedDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(tmpSinkHelperIndex);
                                m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                if ((tmpSinkHelperSize > 1))
                                    break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                        return;
                    }
                }
            }
        }
        
        /// <summary>
        ///    Adds or removes an event handler for OnError.
        /// </summary>
        public event _ItrdCLDataTranslator48Events_OnErrorEventHandler OnError
        {
            // Same steps as the other add accessors, with the new sink holding only the OnError
            // delegate.
            add
            {
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                        this.Init();
                    _ItrdCLDataTranslator48Events_SinkHelper tmp = new _ItrdCLDataTranslator48Events_SinkHelper();
                    int tmp0;
                    m_ConnectionPoint.Advise(tmp, out tmp0);
                    tmp.m_dwCookie = tmp0;
                    tmp.m_OnErrorDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
            }
            // Matches on the OnError field alone; removing the last sink of any event kind
            // releases the shared connection point.
            remove
            {
                lock (this)
                {
                    if ((m_aEventSinkHelpers != null))
                    {
                        int tmpSinkHelperSize = m_aEventSinkHelpers.Count;
                        int tmpSinkHelperIndex = 0;
                        for (
                        ; (tmpSinkHelperIndex < tmpSinkHelperSize); tmpSinkHelperIndex = (tmpSinkHelperIndex + 1))
                        {
                            _ItrdCLDataTranslator48Events_SinkHelper tmpSinkHelper = ((_ItrdCLDataTranslator48Events_SinkHelper)(this.m_aEventSinkHelpers[tmpSinkHelperIndex]));
                            if (((tmpSinkHelper.m_OnErrorDelegate != null) 
                                        && tmpSinkHelper.m_OnErrorDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(tmpSinkHelperIndex);
                                m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                if ((tmpSinkHelperSize > 1))
                                    break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                        return;
                    }
                }
            }
        }
        
        /// <summary>
        ///    Adds or removes an event handler for OnMessage.
        /// </summary>
        public event _ItrdCLDataTranslator48Events_OnMessageEventHandler OnMessage
        {
            // Same steps as the other add accessors, with the new sink holding only the OnMessage
            // delegate.
            add
            {
                lock (this)
                {
                    if ((m_ConnectionPoint == null))
                        this.Init();
                    _ItrdCLDataTranslator48Events_SinkHelper tmp = new _ItrdCLDataTranslator48Events_SinkHelper();
                    int tmp0;
                    m_ConnectionPoint.Advise(tmp, out tmp0);
                    tmp.m_dwCookie = tmp0;
                    tmp.m_OnMessageDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp);
                }
            }
            // Matches on the OnMessage field alone; the size check counts sinks for all four
            // events, not just OnMessage sinks.
            remove
            {
                lock (this)
                {
                    if ((m_aEventSinkHelpers != null))
                    {
                        int tmpSinkHelperSize = m_aEventSinkHelpers.Count;
                        int tmpSinkHelperIndex = 0;
                        for (
                        ; (tmpSinkHelperIndex < tmpSinkHelperSize); tmpSinkHelperIndex = (tmpSinkHelperIndex + 1))
                        {
                            _ItrdCLDataTranslator48Events_SinkHelper tmpSinkHelper = ((_ItrdCLDataTranslator48Events_SinkHelper)(this.m_aEventSinkHelpers[tmpSinkHelperIndex]));
                            if (((tmpSinkHelper.m_OnMessageDelegate != null) 
                                        && tmpSinkHelper.m_OnMessageDelegate.Equals(value)))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(tmpSinkHelperIndex);
                                m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                if ((tmpSinkHelperSize > 1))
                                    break;
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                        }
                        return;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The cast runs here, so a container that does not implement IConnectionPointContainer
        /// fails at construction rather than at the first add.
        /// </summary>
        public _ItrdCLDataTranslator48Events_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }
        
        #region IDisposable Members
        
        public void Dispose()
        {
            // Invoking the Finalize method through reflection dispatches virtually, so any
            // finalizer on this instance runs now. SuppressFinalize then keeps the garbage
            // collector from running it again.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
