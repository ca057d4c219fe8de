/*
 * Declares the managed COM interop layer for a translator component. It covers a dual interface
 * with two calls, an IDispatch event interface with four callbacks, matching delegate types, a
 * sink class and an event provider. The provider finds a connection point on a weakly referenced
 * container the first time a handler is added. Each add_ call creates a fresh sink, Advises it to
 * get a cookie, stores one delegate in it and keeps it in a shared list. When the COM object fires
 * an event, each advised sink forwards it to its delegate if that slot is set. Each remove_ call
 * Unadvises the first sink holding an equal delegate and, when that was the last sink, releases
 * the connection point and drops the list, so the next add_ starts over.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace Interop.soltaDex
{
    /// <summary>
    /// Receives the COM callbacks for one Advise connection. The provider's add_ methods fill only
    /// one of the four delegate fields per sink, so the callbacks for the other three events arrive
    /// here and do nothing.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ItrdCLDataTranslatorEvents_SinkHelper : _ItrdCLDataTranslatorEvents
    {
        public _ItrdCLDataTranslatorEvents_OnProgressEventHandler m_OnProgressDelegate;

        public _ItrdCLDataTranslatorEvents_OnCompletedEventHandler m_OnCompletedDelegate;

        public _ItrdCLDataTranslatorEvents_OnErrorEventHandler m_OnErrorDelegate;

        public _ItrdCLDataTranslatorEvents_OnMessageEventHandler m_OnMessageDelegate;

        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink; remove_ passes it to Unadvise
        /// to end exactly this connection and no other.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Forwards the event to the stored delegate. With no delegate it returns silently, which
        /// is the normal case for sinks created for a different event.
        /// </summary>
        public void OnProgress(int a_i_cur_step, int a_i_total)
        {
            if (m_OnProgressDelegate != null)
            {
                m_OnProgressDelegate(a_i_cur_step, a_i_total);
                return;
            }
        }

        /// <summary>
        /// Same forwarding as OnProgress; the BSTR argument arrives already marshaled to a managed
        /// string.
        /// </summary>
        public void OnCompleted(int a_i_cur_step, int a_i_total, int a_i_error_code, string a_bstr_file)
        {
            if (m_OnCompletedDelegate != null)
            {
                m_OnCompletedDelegate(a_i_cur_step, a_i_total, a_i_error_code, a_bstr_file);
                return;
            }
        }

        public void OnError(int a_i_error_code, string a_bstr_description)
        {
            if (m_OnErrorDelegate != null)
            {
                m_OnErrorDelegate(a_i_error_code, a_bstr_description);
                return;
            }
        }

        public void OnMessage(int a_i_error_code, string a_bstr_description)
        {
            if (m_OnMessageDelegate != null)
            {
                m_OnMessageDelegate(a_i_error_code, a_bstr_description);
                return;
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates sinks. The provider fills in the cookie and one
        /// delegate after Advise returns.
        /// </summary>
        internal _ItrdCLDataTranslatorEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnCompletedDelegate = null;
            m_OnErrorDelegate = null;
            m_OnMessageDelegate = null;
        }
    }

    internal sealed partial class _ItrdCLDataTranslatorEvents_EventProvider : _ItrdCLDataTranslatorEvents_Event, IDisposable
    {
        /// <summary>
        /// Weak, so the provider does not keep the COM container alive. Init dereferences it, so
        /// the container must still be reachable when the first handler is added after construction
        /// or after a full removal.
        /// </summary>
        private WeakReference m_wkConnectionPointContainer;

        /// <summary>
        /// Sinks currently advised, in the order they were added. It is null before the first add_
        /// and again after the last sink is removed; all four events share this one list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet initialized; each add_ method tests this to decide whether Init must
        /// run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the event interface on the container and creates an
        /// empty sink list. It is called only from the add_ methods, while they hold the provider
        /// lock.
        /// </summary>
        private void Init()
        {
            IConnectionPoint Point = null;
            // The byte array forms the interface ID passed to FindConnectionPoint.
            var riid = new Guid(new byte[]
            {
                158,
                9,
                100,
                78,
                86,
                3,
                50,
                75,
                168,
                205,
                243,
                120,
                174,
                224,
                201,
                25
            });
            ((IConnectionPointContainer)(m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref riid, out Point);
            m_ConnectionPoint = (IConnectionPoint)Point;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a new sink even if the same handler is already registered. Adding a
        /// delegate twice therefore yields two connections, and the event invokes it twice.
        /// </summary>
        public void add_OnProgress(_ItrdCLDataTranslatorEvents_OnProgressEventHandler handler)
        {
            _ItrdCLDataTranslatorEvents_SinkHelper sinkHelper;
            // Locking on this serializes all add_ and remove_ calls, so the lazy Init, the Advise
            // call and the list update happen as one step.
            Monitor.Enter(this);
            try
            {
                bool notInitialized = m_ConnectionPoint == null;
                if (notInitialized)
                {
                    Init();
                }
                sinkHelper = new _ItrdCLDataTranslatorEvents_SinkHelper();
                int num = 0;
                // Advise runs before the delegate is stored or the sink is listed. If Advise
                // throws, nothing is added and finally still releases the lock.
                m_ConnectionPoint.Advise(sinkHelper, out num);
                sinkHelper.m_dwCookie = num;
                sinkHelper.m_OnProgressDelegate = handler;
                _ = m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes only the first sink whose progress delegate equals handler under delegate
        /// equality. An unregistered handler, a null list or an empty list changes nothing.
        /// </summary>
        public void remove_OnProgress(_ItrdCLDataTranslatorEvents_OnProgressEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                bool hasHelpers = m_aEventSinkHelpers != null;
                if (hasHelpers)
                {
                    // count is read before RemoveAt, so count > 1 below means other sinks remain
                    // after this removal. For example, count 1 with a match at index 0 empties the
                    // list, releases the connection point and nulls both fields. Count 3 only
                    // unadvises the matched sink.
                    int count = m_aEventSinkHelpers.Count;
                    bool hasAny = 0 < count;
                    if (hasAny)
                    {
                        int num = 0;
                        while (true)
                        {
                            // Sinks registered for other events have a null progress delegate and
                            // fail the null check, so they are skipped.
                            _ItrdCLDataTranslatorEvents_SinkHelper sinkHelper = (_ItrdCLDataTranslatorEvents_SinkHelper)m_aEventSinkHelpers[num];
                            bool matches = sinkHelper.m_OnProgressDelegate != null
                                     && sinkHelper.m_OnProgressDelegate.Equals(handler);
                            if (matches)
                            {
                                m_aEventSinkHelpers.RemoveAt(num);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                bool othersRemain = count > 1;
                                if (othersRemain)
                                {
                                    break;
                                }
                                // Releasing the connection point's runtime wrapper and nulling the
                                // field makes the next add_ call run Init again against the
                                // container.
                                _ = Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                // Advances to the next index and ends the search after the last
                                // one without a match.
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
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
        /// Same steps as add_OnProgress, storing the handler in the completed slot of a new sink.
        /// </summary>
        public void add_OnCompleted(_ItrdCLDataTranslatorEvents_OnCompletedEventHandler handler)
        {
            _ItrdCLDataTranslatorEvents_SinkHelper sinkHelper;
            Monitor.Enter(this);
            try
            {
                bool notInitialized = m_ConnectionPoint == null;
                if (notInitialized)
                {
                    Init();
                }
                sinkHelper = new _ItrdCLDataTranslatorEvents_SinkHelper();
                int num = 0;
                m_ConnectionPoint.Advise(sinkHelper, out num);
                sinkHelper.m_dwCookie = num;
                sinkHelper.m_OnCompletedDelegate = handler;
                _ = m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_OnProgress, over completed delegates. Sinks of the other events
        /// share the list and count toward the count &gt; 1 test, so the connection point stays
        /// open while any sink of any event is advised.
        /// </summary>
        public void remove_OnCompleted(_ItrdCLDataTranslatorEvents_OnCompletedEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                bool hasHelpers = m_aEventSinkHelpers != null;
                if (hasHelpers)
                {
                    int count = m_aEventSinkHelpers.Count;
                    bool hasAny = 0 < count;
                    if (hasAny)
                    {
                        int num = 0;
                        while (true)
                        {
                            _ItrdCLDataTranslatorEvents_SinkHelper sinkHelper = (_ItrdCLDataTranslatorEvents_SinkHelper)m_aEventSinkHelpers[num];
                            bool matches = sinkHelper.m_OnCompletedDelegate != null
                                     && sinkHelper.m_OnCompletedDelegate.Equals(handler);
                            if (matches)
                            {
                                m_aEventSinkHelpers.RemoveAt(num);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                bool othersRemain = count > 1;
                                if (othersRemain)
                                {
                                    break;
                                }
                                _ = Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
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
        /// Same steps as add_OnProgress, storing the handler in the error slot of a new sink.
        /// </summary>
        public void add_OnError(_ItrdCLDataTranslatorEvents_OnErrorEventHandler handler)
        {
            _ItrdCLDataTranslatorEvents_SinkHelper sinkHelper;
            Monitor.Enter(this);
            try
            {
                bool notInitialized = m_ConnectionPoint == null;
                if (notInitialized)
                {
                    Init();
                }
                sinkHelper = new _ItrdCLDataTranslatorEvents_SinkHelper();
                int num = 0;
                m_ConnectionPoint.Advise(sinkHelper, out num);
                sinkHelper.m_dwCookie = num;
                sinkHelper.m_OnErrorDelegate = handler;
                _ = m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_OnProgress, matching on error delegates; the shared count decides
        /// whether the connection point is released.
        /// </summary>
        public void remove_OnError(_ItrdCLDataTranslatorEvents_OnErrorEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                bool hasHelpers = m_aEventSinkHelpers != null;
                if (hasHelpers)
                {
                    int count = m_aEventSinkHelpers.Count;
                    bool hasAny = 0 < count;
                    if (hasAny)
                    {
                        int num = 0;
                        while (true)
                        {
                            _ItrdCLDataTranslatorEvents_SinkHelper sinkHelper = (_ItrdCLDataTranslatorEvents_SinkHelper)m_aEventSinkHelpers[num];
                            bool matches = sinkHelper.m_OnErrorDelegate != null
                                     && sinkHelper.m_OnErrorDelegate.Equals(handler);
                            if (matches)
                            {
                                m_aEventSinkHelpers.RemoveAt(num);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                bool othersRemain = count > 1;
                                if (othersRemain)
                                {
                                    break;
                                }
                                _ = Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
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
        /// Same steps as add_OnProgress, storing the handler in the message slot of a new sink.
        /// </summary>
        public void add_OnMessage(_ItrdCLDataTranslatorEvents_OnMessageEventHandler handler)
        {
            _ItrdCLDataTranslatorEvents_SinkHelper sinkHelper;
            Monitor.Enter(this);
            try
            {
                bool notInitialized = m_ConnectionPoint == null;
                if (notInitialized)
                {
                    Init();
                }
                sinkHelper = new _ItrdCLDataTranslatorEvents_SinkHelper();
                int num = 0;
                m_ConnectionPoint.Advise(sinkHelper, out num);
                sinkHelper.m_dwCookie = num;
                sinkHelper.m_OnMessageDelegate = handler;
                _ = m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search as remove_OnProgress, matching on message delegates; the connection point is
        /// released only when this removal empties the shared list.
        /// </summary>
        public void remove_OnMessage(_ItrdCLDataTranslatorEvents_OnMessageEventHandler handler)
        {
            Monitor.Enter(this);
            try
            {
                bool hasHelpers = m_aEventSinkHelpers != null;
                if (hasHelpers)
                {
                    int count = m_aEventSinkHelpers.Count;
                    bool hasAny = 0 < count;
                    if (hasAny)
                    {
                        int num = 0;
                        while (true)
                        {
                            _ItrdCLDataTranslatorEvents_SinkHelper sinkHelper = (_ItrdCLDataTranslatorEvents_SinkHelper)m_aEventSinkHelpers[num];
                            bool matches = sinkHelper.m_OnMessageDelegate != null
                                     && sinkHelper.m_OnMessageDelegate.Equals(handler);
                            if (matches)
                            {
                                m_aEventSinkHelpers.RemoveAt(num);
                                m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                                bool othersRemain = count > 1;
                                if (othersRemain)
                                {
                                    break;
                                }
                                _ = Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                                break;
                            }
                            else
                            {
                                if (++num >= count)
                                {
                                    break;
                                }
                            }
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
        /// The container is cast to IConnectionPointContainer here, so a non-null object without
        /// that interface fails with InvalidCastException at construction rather than at the first
        /// add_.
        /// </summary>
        public _ItrdCLDataTranslatorEvents_EventProvider(object container)
        {
            m_wkConnectionPointContainer = new WeakReference((IConnectionPointContainer)container, false);
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Dual interface of the translator COM class, callable through the vtable or late-bound by the
    /// DispIds given.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("53C0838A-57A5-40C3-9A9D-DE88CFCB0161")]
    [ComImport]
    public interface ItrdCLDataTranslator
    {
        /// <summary>
        /// Takes a BSTR and an int flag and returns an IUnknown pointer wrapped as object; callers
        /// must cast it or use it late-bound.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object Convert([MarshalAs(UnmanagedType.BStr)][In] string a_bstr_cldata, [In] int a_b_simplified);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void Terminate();
    }

    /// <summary>
    /// Outgoing event interface that the sink implements. It is IDispatch-only, so the COM source
    /// calls these methods through Invoke using DispIds 1 to 4.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("4E64099E-0356-4B32-A8CD-F378AEE0C919")]
    [ComImport]
    public interface _ItrdCLDataTranslatorEvents
    {
        /// <summary>
        /// PreserveSig keeps the call signature exactly as declared, without HRESULT-to-exception
        /// translation on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(1)]
        void OnProgress([In] int a_i_cur_step, [In] int a_i_total);

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(2)]
        void OnCompleted([In] int a_i_cur_step, [In] int a_i_total, [In] int a_i_error_code, [MarshalAs(UnmanagedType.BStr), In] string a_bstr_file);

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(3)]
        void OnError([In] int a_i_error_code, [MarshalAs(UnmanagedType.BStr), In] string a_bstr_description);

        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        [DispId(4)]
        void OnMessage([In] int a_i_error_code, [MarshalAs(UnmanagedType.BStr), In] string a_bstr_description);
    }

    /// <summary>
    /// Not exposed to COM; these delegates are the managed handler types stored in the sink's four
    /// fields and matched by the remove_ methods.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ItrdCLDataTranslatorEvents_OnCompletedEventHandler([In] int a_i_cur_step, [In] int a_i_total, [In] int a_i_error_code, [MarshalAs(UnmanagedType.BStr), In] string a_bstr_file);

    [ComVisible(false)]
    public delegate void _ItrdCLDataTranslatorEvents_OnErrorEventHandler([In] int a_i_error_code, [MarshalAs(UnmanagedType.BStr), In] string a_bstr_description);

    [ComVisible(false)]
    public delegate void _ItrdCLDataTranslatorEvents_OnMessageEventHandler([In] int a_i_error_code, [MarshalAs(UnmanagedType.BStr), In] string a_bstr_description);

    [ComVisible(false)]
    public delegate void _ItrdCLDataTranslatorEvents_OnProgressEventHandler([In] int a_i_cur_step, [In] int a_i_total);
}
