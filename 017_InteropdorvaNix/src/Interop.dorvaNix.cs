/*
 * Connects managed handlers to the events of a COM object that raises the _ICLDATAReaderEvents
 * dispinterface. The event provider is built around a container object, which it holds only
 * weakly, and it asks that container for the matching connection point when the first handler is
 * added. Each added handler gets its own sink helper, which is advised on the connection point and
 * keeps the cookie it gets back. The COM source then calls the sink's interface methods by
 * dispatch id, and the sink forwards each call to the one delegate it holds. Removing a handler
 * finds its sink and unadvises it, and the connection point is released when that sink was the
 * last one in the list.
 */
namespace Interop.dorvaNix
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;

    /// <summary>
    /// Sink object handed to Advise; ClassInterfaceType.None exposes only the implemented event
    /// interface to COM. The provider sets just one of the five delegate fields on each instance,
    /// so a sink passes on one event kind and drops the others.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _ICLDATAReaderEvents_SinkHelper : _ICLDATAReaderEvents
    {
        /// <summary>
        /// Target for DispId 1 calls; while it is null, OnProgress calls reaching this sink do
        /// nothing.
        /// </summary>
        public _ICLDATAReaderEvents_OnProgressEventHandler m_OnProgressDelegate;

        public _ICLDATAReaderEvents_OnCompletedEventHandler m_OnCompletedDelegate;

        public _ICLDATAReaderEvents_OnErrorEventHandler m_OnErrorDelegate;

        public _ICLDATAReaderEvents_OnMessageEventHandler m_OnMessageDelegate;

        public _ICLDATAReaderEvents_OnCompletedPartialEventHandler m_OnCompletedPartialDelegate;

        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink; the remove_* methods pass it
        /// to Unadvise to detach exactly this sink.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Called by the COM source. The null check lets a sink registered for another event
        /// receive this call harmlessly. Arguments pass through unchanged, so step 3 of 10 reaches
        /// the handler as (3, 10).
        /// </summary>
        public void OnProgress(int a_i_cur_step, int a_i_total)
        {
            if (m_OnProgressDelegate != null)
                m_OnProgressDelegate(a_i_cur_step, a_i_total);
        }

        /// <summary>
        /// Same forwarding pattern for the completion event, which carries a step count, a total,
        /// an error code and a file name marshaled from a BSTR.
        /// </summary>
        public void OnCompleted(int a_i_cur_step, int a_i_total, int a_i_error_code, string a_bstr_file)
        {
            if (m_OnCompletedDelegate != null)
                m_OnCompletedDelegate(a_i_cur_step, a_i_total, a_i_error_code, a_bstr_file);
        }

        public void OnError(int a_i_error_code, string a_bstr_description)
        {
            if (m_OnErrorDelegate != null)
                m_OnErrorDelegate(a_i_error_code, a_bstr_description);
        }

        public void OnMessage(int a_i_error_code, string a_bstr_description)
        {
            if (m_OnMessageDelegate != null)
                m_OnMessageDelegate(a_i_error_code, a_bstr_description);
        }

        /// <summary>
        /// Forwards a finished part's number and file name, again only if a handler was set.
        /// </summary>
        public void OnCompletedPartial(int a_i_part_number, string a_bstr_file_name)
        {
            if (m_OnCompletedPartialDelegate != null)
                m_OnCompletedPartialDelegate(a_i_part_number, a_bstr_file_name);
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, creates sinks; a new sink
        /// starts with cookie 0 and no handlers.
        /// </summary>
        internal _ICLDATAReaderEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnCompletedDelegate = null;
            m_OnErrorDelegate = null;
            m_OnMessageDelegate = null;
            m_OnCompletedPartialDelegate = null;
        }
    }

    /// <summary>
    /// Handler type for progress events; ComVisible(false) keeps it from being exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ICLDATAReaderEvents_OnProgressEventHandler([In] int a_i_cur_step, [In] int a_i_total);

    /// <summary>
    /// Dispatch-only event interface: the source invokes its members through IDispatch by the
    /// DispId values, so those numbers, not the order of the methods, decide which method a fired
    /// event reaches.
    /// </summary>
    [ComImport(), Guid("986F0A9D-5FCE-47EA-9B25-BBD7012E138E"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _ICLDATAReaderEvents
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnProgress([In] int a_i_cur_step, [In] int a_i_total);

        /// <summary>
        /// String arguments arrive as BSTRs and are marshaled to managed strings as the MarshalAs
        /// attribute states.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnCompleted([In] int a_i_cur_step, [In] int a_i_total, [In] int a_i_error_code, [In, MarshalAs(UnmanagedType.BStr)] string a_bstr_file);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnError([In] int a_i_error_code, [In, MarshalAs(UnmanagedType.BStr)] string a_bstr_description);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnMessage([In] int a_i_error_code, [In, MarshalAs(UnmanagedType.BStr)] string a_bstr_description);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnCompletedPartial([In] int a_i_part_number, [In, MarshalAs(UnmanagedType.BStr)] string a_bstr_file_name);
    }

    internal sealed partial class _ICLDATAReaderEvents_EventProvider : _ICLDATAReaderEvents_Event, IDisposable
    {
        /// <summary>
        /// Short weak reference (trackResurrection false), so the provider does not keep the COM
        /// container alive; Init reads its Target on the first subscription.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// One sink per subscribed handler, in subscription order; null before the first add and
        /// again after the last remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet initialized or already torn down, and each add_* method tests it to
        /// decide whether to call Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface on the container, using an
        /// interface id built from a fixed 16-byte table, and starts an empty sink list. Callers
        /// run it under the provider lock, and only while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            Guid g = new Guid(new byte[16] { 157, 10, 111, 152, 206, 95, 234, 71, 155, 37, 187, 215, 1, 46, 19, 142 });
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)m_wkConnectionPointContainer.Target).FindConnectionPoint(ref g, out pICP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes one handler by giving it its own advised sink; adding the same delegate twice
        /// makes two sinks and two callbacks per event. The sink is added to the list only after
        /// Advise returns, so if Advise throws the list is unchanged.
        /// </summary>
        public void add_OnProgress(_ICLDATAReaderEvents_OnProgressEventHandler
      handler)
        {
            // Serializes with every other add and remove, so the Init check, Advise and list edits
            // are not interleaved between threads.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _ICLDATAReaderEvents_SinkHelper helper = new _ICLDATAReaderEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnProgressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Detaches the first sink whose progress delegate equals handler, where delegate equality
        /// compares target and method. A handler that was never added, or a call before any add,
        /// does nothing. Each call removes at most one sink, so a handler added twice needs two
        /// removes.
        /// </summary>
        public void remove_OnProgress(_ICLDATAReaderEvents_OnProgressEventHandler
      handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int n = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        _ICLDATAReaderEvents_SinkHelper helper = (_ICLDATAReaderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnProgressDelegate != null && helper.m_OnProgressDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // n is the count before RemoveAt, so n <= 1 means the removed sink was
                            // the last. With two sinks, the first removal (n = 2) keeps the
                            // connection; the second (n = 1) releases it and clears the list, so
                            // the next add runs Init again.
                            if (n <= 1)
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
        }

        /// <summary>
        /// Same steps as add_OnProgress, but the new sink forwards only completion events.
        /// </summary>
        public void add_OnCompleted(_ICLDATAReaderEvents_OnCompletedEventHandler
      handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _ICLDATAReaderEvents_SinkHelper helper = new _ICLDATAReaderEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnCompletedDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Compares only the completion delegate, so sinks registered for other events are never
        /// removed here, even if they wrap the same method.
        /// </summary>
        public void remove_OnCompleted(_ICLDATAReaderEvents_OnCompletedEventHandler
      handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int n = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        _ICLDATAReaderEvents_SinkHelper helper = (_ICLDATAReaderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnCompletedDelegate != null && helper.m_OnCompletedDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Same teardown rule as in remove_OnProgress: it runs only when the
                            // removed sink was the only one left.
                            if (n <= 1)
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
        }

        /// <summary>
        /// Subscribes an error handler through its own sink and cookie, initializing the connection
        /// on first use.
        /// </summary>
        public void add_OnError(_ICLDATAReaderEvents_OnErrorEventHandler
      handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _ICLDATAReaderEvents_SinkHelper helper = new _ICLDATAReaderEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first sink whose error delegate equals handler, releasing the connection
        /// point when it was the last sink.
        /// </summary>
        public void remove_OnError(_ICLDATAReaderEvents_OnErrorEventHandler
      handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int n = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        _ICLDATAReaderEvents_SinkHelper helper = (_ICLDATAReaderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnErrorDelegate != null && helper.m_OnErrorDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (n <= 1)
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
        }

        /// <summary>
        /// Subscribes a message handler; messages share the error event's signature but come on
        /// their own dispatch id, DispId 4.
        /// </summary>
        public void add_OnMessage(_ICLDATAReaderEvents_OnMessageEventHandler
      handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _ICLDATAReaderEvents_SinkHelper helper = new _ICLDATAReaderEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnMessageDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first sink holding an equal message delegate; other sinks and their cookies
        /// stay advised.
        /// </summary>
        public void remove_OnMessage(_ICLDATAReaderEvents_OnMessageEventHandler
      handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int n = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        _ICLDATAReaderEvents_SinkHelper helper = (_ICLDATAReaderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnMessageDelegate != null && helper.m_OnMessageDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (n <= 1)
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
        }

        /// <summary>
        /// Subscribes a partial-completion handler through a new advised sink.
        /// </summary>
        public void add_OnCompletedPartial(_ICLDATAReaderEvents_OnCompletedPartialEventHandler
      handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _ICLDATAReaderEvents_SinkHelper helper = new _ICLDATAReaderEvents_SinkHelper();
                int dwCookie = 0;
                m_ConnectionPoint.Advise(helper, out dwCookie);
                helper.m_dwCookie = dwCookie;
                helper.m_OnCompletedPartialDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first matching partial-completion sink, and tears the connection down if no
        /// sinks remain.
        /// </summary>
        public void remove_OnCompletedPartial(_ICLDATAReaderEvents_OnCompletedPartialEventHandler
      handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int n = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < n; i++)
                    {
                        _ICLDATAReaderEvents_SinkHelper helper = (_ICLDATAReaderEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (helper.m_OnCompletedPartialDelegate != null && helper.m_OnCompletedPartialDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (n <= 1)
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
        }

        /// <summary>
        /// The container must implement IConnectionPointContainer. The cast happens here, so a
        /// wrong object throws at construction rather than at the first subscription; no connection
        /// is made until a handler is added.
        /// </summary>
        public _ICLDATAReaderEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new System.WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container, false);
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
}
