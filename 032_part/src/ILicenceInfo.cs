using System.Runtime.InteropServices;

/// <summary>
/// Callback delegates for COM interop - allows C# to respond to events
/// </summary>

/// <summary>
/// Called when authorization state is updated
/// </summary>
/// <param name="a_jsonEventArgs">JSON-formatted authorization event data</param>
public delegate void OnAuthorizationUpdateDelegate(string a_jsonEventArgs);

/// <summary>
/// Called when app is ready to quit
/// </summary>
public delegate void OnAPPQuitCBDelegate();

/// <summary>
/// Called when app must quit immediately
/// </summary>
public delegate void OnAPPQuitNowCBDelegate();

/// <summary>
/// Called when licence serial number is updated
/// </summary>
/// <param name="a_serialNumber">New licence serial number</param>
public delegate void OnSerialNumberUpdateDelegate(string a_serialNumber);

/// <summary>
/// Called to allow pending events to be processed
/// </summary>
public delegate void OnProcessEventsDelegate();

/// <summary>
/// Called when dialog should be displayed or hidden
/// </summary>
/// <param name="a_bDisplay">True to show dialog, false to hide</param>
public delegate void OnDialogDisplayDelegate([MarshalAs(UnmanagedType.U1)] bool a_bDisplay);

/// <summary>
/// Called when auth info dialog triggers an action
/// </summary>
/// <param name="a_updatedAction">Action code</param>
public delegate void OnAuthInfoDialogUpdateDelegate(int a_updatedAction);

/// <summary>
/// Called when an error occurs
/// </summary>
/// <param name="a_message">Error message</param>
public delegate void OnErrorDelegate(string a_message);

/// <summary>
/// Called to show HTML dialog pop-up window
/// </summary>
public delegate void OnShowModalHtmlPopupWindowDelegate();

/// <summary>
/// COM interface for licence/subscription information
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[ComVisible(true)]
[AutomationProxy(true)]
[Guid("6DA26529-CF09-4b99-89F3-CB14ED3222D3")]
public interface ILicenceInfo
{
    // ===== Properties =====
    
    string Name { get; }
    
    int Status { get; }
    
    /// <summary>
    /// Kept alongside Status so callers can test validity without interpreting the integer status
    /// code.
    /// </summary>
    bool IsValid
    {
        // U1 marshals the return as a one-byte boolean, so native callers read it as a C++ bool
        // rather than the four-byte BOOL or two-byte VARIANT_BOOL used by default.
        [return: MarshalAs(UnmanagedType.U1)]
        get;
    }
    
    string LibraryVersion { get; }
    
    /// <summary>
    /// Holds the message text for the most recent failure, read alongside Status when IsValid is
    /// false.
    /// </summary>
    string ErrorMessage { get; }
    
    // ===== Events =====
    
    event OnAuthorizationUpdateDelegate AuthorizationUpdate;
    
    /// <summary>
    /// Unlike APPQuitNowCB, this signals that the application may quit, so handlers can finish
    /// pending work first.
    /// </summary>
    event OnAPPQuitCBDelegate APPQuitCB;
    
    event OnAPPQuitNowCBDelegate APPQuitNowCB;
    
    event OnSerialNumberUpdateDelegate SerialNumberUpdate;
    
    /// <summary>
    /// Raised so the host can pump its message queue while the licence component is busy.
    /// </summary>
    event OnProcessEventsDelegate ProcessEvents;
    
    event OnDialogDisplayDelegate DialogDisplay;
    
    event OnAuthInfoDialogUpdateDelegate AuthInfoDialogUpdate;
    
    /// <summary>
    /// The interface exposes no event for OnErrorDelegate, so errors are reported only through
    /// ErrorMessage.
    /// </summary>
    event OnShowModalHtmlPopupWindowDelegate ShowModalHtmlPopupWindow;
}
