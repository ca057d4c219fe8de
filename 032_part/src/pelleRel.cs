/*
 * Holds license state and native handles for a license manager, exposes them to COM clients
 * through ILicenceInfo, and receives the manager's callbacks as an IClmLicenseEventListenerManaged
 * listener. Each callback method, such as OnAuthorizationUpdate or OnError, forwards to a
 * protected raise_ method that invokes the subscribers of the matching .NET event. An event handle
 * is created unsignaled in the constructor and shared by two methods: await_initialization waits
 * on it, and check_return_code signals it after a nonzero return code. Disposal calls Uninitialize
 * first and closes that handle last.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using pmpLicencing;

[Guid("BB826B09-5BE7-40ce-9965-97716F270696")]
[ComDefaultInterface(typeof(ILicenceInfo))]
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public partial class pelleRel : ILicenceInfo, IClmLicenseEventListenerManaged, IDisposable
{
    //--------------------------------------------
    #region events/delegates
    private OnAuthorizationUpdateDelegate _AuthorizationUpdate;
    /// <summary>
    /// Each backing field holds the combined invocation list for one event. It is null while the
    /// event has no subscribers, because Delegate.Remove yields null once the last handler is
    /// removed.
    /// </summary>
    private OnAPPQuitCBDelegate _APPQuitCB;
    private OnAPPQuitNowCBDelegate _APPQuitNowCB;
    private OnSerialNumberUpdateDelegate _SerialNumberUpdate;
    private OnProcessEventsDelegate _ProcessEvents;
    private OnDialogDisplayDelegate _DialogDisplay;
    private OnAuthInfoDialogUpdateDelegate _AuthInfoDialogUpdate;
    private OnErrorDelegate _Error;
    private OnShowModalHtmlPopupWindowDelegate _ShowModalHtmlPopupWindow;
    #endregion
    //--------------------------------------------

    #region private and protected data members
    private string m_s_name;
    private int m_i_status;
    private int m_i_days;
    private string m_s_library_version;
    private bool m_b_is_valid;
    /// <summary>
    /// await_initialization waits on this handle. Within this file only check_return_code signals
    /// it, after a failing return code, and LicenceInfo_Dispose closes it.
    /// </summary>
    private IntPtr m_h_init_event;
    /// <summary>
    /// The constructor never sets this, so it stays IntPtr.Zero until ParentWindow is assigned.
    /// GetMainWindow hands this same value back to the listener caller.
    /// </summary>
    private IntPtr m_h_parent_window;
    /// <summary>
    /// This is null until check_return_code records a failure, because the constructor never
    /// assigns it. A later success does not clear it.
    /// </summary>
    private string m_s_error;
    /// <summary>
    /// The constructor zeroes the manager pointer but not the listener pointer; the listener
    /// pointer still starts as IntPtr.Zero by field default.
    /// </summary>
    private IntPtr m_p_license_manager;
    private IntPtr m_p_license_listener;
    private bool m_b_initialized;
    private bool m_b_read_basic_license_info;
    #endregion

    //--------------------------------------------
    #region constructor/destructor
    public pelleRel()
    {
        /* Initialize as many fields as possible until license is validated. */
        m_s_name = "DUCTPOST-2017.03-DUCTPOST";
        m_i_status = -1;
        m_i_days = 0;
        m_s_library_version = string.Empty;
        m_b_is_valid = false;
        m_h_init_event = IntPtr.Zero;
        m_p_license_manager = IntPtr.Zero;
        m_b_initialized = false;
        m_b_read_basic_license_info = false;

        // Create Event; initial state is not signaled
        m_h_init_event = Module1.CreateEventW(IntPtr.Zero, 1, 0, IntPtr.Zero);
        // Resetting leaves the new handle unsignaled, so await_initialization blocks until some
        // code calls SetEvent or its 10-second wait runs out.
        Module1.ResetEvent(m_h_init_event);
    }

    /// <summary>
    /// Uninitialize runs while the shared event handle is still open, and the handle is closed only
    /// after it returns.
    /// </summary>
    private void LicenceInfo_Dispose()
    {
        Uninitialize();
        Module1.CloseHandle(m_h_init_event);
    }
    #endregion

    //--------------------------------------------
    #region public properties

    public virtual string Name
    {
        get
        {
            return m_s_name;
        }
    }

    public virtual IntPtr ParentWindow
    {
        get
        {
            return m_h_parent_window;
        }
        set
        {
            m_h_parent_window = value;
        }
    }

    public bool IsLicenceFree
    {
        get
        {
            // This is always false, so this class never reports a free licence.
            return false;
        }
    }

    public virtual string ErrorMessage
    {
        get
        {
            return m_s_error;
        }
    }

    /// <summary>
    /// Helper function to ensure the initialization.
    /// </summary>
    public void EnsureInitialization()
    {
        // This blocks the calling thread for up to 10 seconds. On timeout it reports through the
        // Error event but still returns normally, so callers cannot tell from this method whether
        // initialization finished.
        await_initialization();
    }

    #endregion public properties
    //--------------------------------------------
    #region public methods

    //----------------------------------
    #region public event triggers

    public virtual void OnAuthorizationUpdate(string a_jsonEventArgs)
    {
        // This is a callback entry point from the listener interface. Like the other On methods
        // below, it only forwards to its raise_ method, and because it is virtual a subclass can
        // intercept the callback before subscribers see it.
        raise_AuthorizationUpdate(a_jsonEventArgs);
    }

    public virtual void OnAPPQuitCB()
    {
        raise_APPQuitCB();
    }

    public virtual void OnAPPQuitNowCB()
    {
        raise_APPQuitNowCB();
    }

    public virtual void OnSerialNumberUpdate(string a_serialNumber)
    {
        raise_SerialNumberUpdate(a_serialNumber);
    }

    public virtual void OnProcessEvents()
    {
        raise_ProcessEvents();
    }

    public virtual void OnDialogDisplay(bool bDisplay)
    {
        raise_DialogDisplay(bDisplay);
    }

    public virtual void OnAuthInfoDialogUpdate(int updatedAction)
    {
        raise_AuthInfoDialogUpdate(updatedAction);
    }

    /// <summary>
    /// await_initialization and check_return_code also call this, so Error subscribers receive both
    /// the library's errors and this class's own failure messages.
    /// </summary>
    public virtual void OnError(string a_errorMessage)
    {
        raise_Error(a_errorMessage);
    }

    public virtual IntPtr GetMainWindow()
    {
        // This returns whatever ParentWindow last stored, or IntPtr.Zero if it was never set.
        IntPtr result = m_h_parent_window;
        return result;
    }

    public virtual void OnShowModalHtmlPopupWindow()
    {
        raise_ShowModalHtmlPopupWindow();
    }
    #endregion
    //----------------------------------
    #endregion

    #region internal methods

    #region license event raising

    #region trigger AuthorizationUpdate event

    // Raise Event
    protected virtual void raise_AuthorizationUpdate(string value0)
    {
        // Copying the field into a local first means a handler removed on another thread between
        // the null check and the call cannot cause a null invocation. Every raise_ method repeats
        // this pattern.
        OnAuthorizationUpdateDelegate call0 = this._AuthorizationUpdate;
        if ((call0 != null))
        {
            // Handlers run synchronously, in subscription order, on the thread that delivered the
            // callback. An exception from one handler stops the rest and propagates back to the
            // caller.
            call0(value0);
        }
    }

    #endregion

    #region attach and detach AuthorizationUpdate event
    public virtual event OnAuthorizationUpdateDelegate AuthorizationUpdate
    {
        // Synchronized locks on this instance, so concurrent add and remove calls on these events
        // cannot lose each other's updates to the backing field.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            // Delegate.Combine with a null field returns just the new handler, so the first
            // subscription needs no special case.
            _AuthorizationUpdate = ((OnAuthorizationUpdateDelegate)(System.Delegate.Combine(_AuthorizationUpdate, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            // Removing a handler that was never added leaves the list unchanged, and removing the
            // last one sets the field back to null.
            _AuthorizationUpdate = ((OnAuthorizationUpdateDelegate)(System.Delegate.Remove(_AuthorizationUpdate, value)));
        }
    }
    #endregion

    #region trigger APPQuitCB event

    // Raise Event
    protected virtual void raise_APPQuitCB()
    {
        OnAPPQuitCBDelegate call0 = this._APPQuitCB;
        if ((call0 != null))
        {
            call0();
        }
    }

    #endregion

    #region attach and detach APPQuitCB event
    public virtual event OnAPPQuitCBDelegate APPQuitCB
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _APPQuitCB = ((OnAPPQuitCBDelegate)(System.Delegate.Combine(_APPQuitCB, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _APPQuitCB = ((OnAPPQuitCBDelegate)(System.Delegate.Remove(_APPQuitCB, value)));
        }
    }
    #endregion

    #region trigger APPQuitNowCB event

    // Raise Event
    protected virtual void raise_APPQuitNowCB()
    {
        OnAPPQuitNowCBDelegate call0 = this._APPQuitNowCB;
        if ((call0 != null))
        {
            call0();
        }
    }

    #endregion

    #region attach and detach APPQuitNowCB event
    public virtual event OnAPPQuitNowCBDelegate APPQuitNowCB
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _APPQuitNowCB = ((OnAPPQuitNowCBDelegate)(System.Delegate.Combine(_APPQuitNowCB, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _APPQuitNowCB = ((OnAPPQuitNowCBDelegate)(System.Delegate.Remove(_APPQuitNowCB, value)));
        }
    }
    #endregion

    #region trigger SerialNumberUpdate event

    // Raise Event
    protected virtual void raise_SerialNumberUpdate(string value0)
    {
        OnSerialNumberUpdateDelegate call0 = this._SerialNumberUpdate;
        if ((call0 != null))
        {
            call0(value0);
        }
    }

    #endregion

    #region attach and detach SerialNumberUpdate event
    public virtual event OnSerialNumberUpdateDelegate SerialNumberUpdate
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _SerialNumberUpdate = ((OnSerialNumberUpdateDelegate)(System.Delegate.Combine(_SerialNumberUpdate, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _SerialNumberUpdate = ((OnSerialNumberUpdateDelegate)(System.Delegate.Remove(_SerialNumberUpdate, value)));
        }
    }
    #endregion

    #region trigger ProcessEvents event

    // Raise Event
    protected virtual void raise_ProcessEvents()
    {
        OnProcessEventsDelegate call0 = this._ProcessEvents;
        if ((call0 != null))
        {
            call0();
        }
    }

    #endregion

    #region attach and detach ProcessEvents event
    public virtual event OnProcessEventsDelegate ProcessEvents
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _ProcessEvents = ((OnProcessEventsDelegate)(System.Delegate.Combine(_ProcessEvents, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _ProcessEvents = ((OnProcessEventsDelegate)(System.Delegate.Remove(_ProcessEvents, value)));
        }
    }
    #endregion

    #region trigger DialogDisplay event

    // Raise Event
    protected virtual void raise_DialogDisplay(bool value0)
    {
        OnDialogDisplayDelegate call0 = this._DialogDisplay;
        if ((call0 != null))
        {
            call0(value0);
        }
    }

    #endregion

    #region attach and detach DialogDisplay event
    public virtual event OnDialogDisplayDelegate DialogDisplay
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _DialogDisplay = ((OnDialogDisplayDelegate)(System.Delegate.Combine(_DialogDisplay, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _DialogDisplay = ((OnDialogDisplayDelegate)(System.Delegate.Remove(_DialogDisplay, value)));
        }
    }
    #endregion

    #region trigger AuthInfoDialogUpdate event

    // Raise Event
    protected virtual void raise_AuthInfoDialogUpdate(int value0)
    {
        OnAuthInfoDialogUpdateDelegate call0 = this._AuthInfoDialogUpdate;
        if ((call0 != null))
        {
            call0(value0);
        }
    }

    #endregion

    #region attach and detach AuthInfoDialogUpdate event
    public virtual event OnAuthInfoDialogUpdateDelegate AuthInfoDialogUpdate
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _AuthInfoDialogUpdate = ((OnAuthInfoDialogUpdateDelegate)(System.Delegate.Combine(_AuthInfoDialogUpdate, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _AuthInfoDialogUpdate = ((OnAuthInfoDialogUpdateDelegate)(System.Delegate.Remove(_AuthInfoDialogUpdate, value)));
        }
    }
    #endregion

    #region trigger Error event

    // Raise Event
    protected virtual void raise_Error(string value0)
    {
        OnErrorDelegate call0 = this._Error;
        if ((call0 != null))
        {
            call0(value0);
        }
    }

    #endregion

    #region attach and detach Error event
    public virtual event OnErrorDelegate Error
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _Error = ((OnErrorDelegate)(System.Delegate.Combine(_Error, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _Error = ((OnErrorDelegate)(System.Delegate.Remove(_Error, value)));
        }
    }
    #endregion

    #region trigger ShowModalHtmlPopupWindow event

    // Raise Event
    protected virtual void raise_ShowModalHtmlPopupWindow()
    {
        OnShowModalHtmlPopupWindowDelegate call0 = this._ShowModalHtmlPopupWindow;
        if ((call0 != null))
        {
            call0();
        }
    }

    #endregion

    #region attach and detach ShowModalHtmlPopupWindow event
    public virtual event OnShowModalHtmlPopupWindowDelegate ShowModalHtmlPopupWindow
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _ShowModalHtmlPopupWindow = ((OnShowModalHtmlPopupWindowDelegate)(System.Delegate.Combine(_ShowModalHtmlPopupWindow, value)));
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _ShowModalHtmlPopupWindow = ((OnShowModalHtmlPopupWindowDelegate)(System.Delegate.Remove(_ShowModalHtmlPopupWindow, value)));
        }
    }
    #endregion

    #endregion

    #endregion internal methods
    //--------------------------------------------

    #region private and protected methods

    //--------------------------------------------
    #region protected methods

    void await_initialization()
    {
        // This waits up to 10000 ms. A zero return means the event was signaled; any other result,
        // whether a timeout or a failed wait, counts as not initialized.
        if (Module1.WaitForSingleObject(m_h_init_event, 10000) != 0)
        {
            // Unlike check_return_code, this path does not set m_s_error, so ErrorMessage keeps
            // its previous value.
            OnError("CLM license not initialized");
        }
    }

    /// <summary>
    /// This turns a license call's result into a bool. A code of 0 means success and changes
    /// nothing. Any other code, for example 42, produces the message "CLM Error #42", which is
    /// stored for ErrorMessage and raised through Error.
    /// </summary>
    bool check_return_code(int a_i_return_code)
    {
        if (a_i_return_code == 0)
        {
            return true;
        }

        string s_message;
        s_message = string.Format("CLM Error #{0}", a_i_return_code);
        m_s_error = s_message;
        OnError(s_message);

        // Signaling after a failure releases a thread blocked in await_initialization at once,
        // instead of leaving it to wait out its 10 seconds.
        Module1.SetEvent(m_h_init_event);
        return false;
    }

    #endregion
    //--------------------------------------------

    #endregion private and protected methods
    //--------------------------------------------


    protected virtual void Dispose(bool A_0)
    {
        // Only the explicit Dispose path releases the license and the event handle. A call with
        // false, as from a finalizer, does nothing here.
        if (A_0)
        {
            LicenceInfo_Dispose();
        }
    }

    public void Dispose()
    {
        Dispose(true);
        // This tells the garbage collector not to run a finalizer, because cleanup has already
        // happened.
        GC.SuppressFinalize(this);
    }
}
