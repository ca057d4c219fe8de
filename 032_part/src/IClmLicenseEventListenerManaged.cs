using System;
using System.Runtime.InteropServices;

/// <summary>
/// Interface for receiving CLM license events
/// Implementations should handle licence state transitions and user interactions
/// </summary>
internal interface IClmLicenseEventListenerManaged
{
    /// <summary>
    /// Called when authorization state is updated
    /// </summary>
    /// <param name="a_jsonEventArgs">JSON-formatted authorization event data</param>
    void OnAuthorizationUpdate(string a_jsonEventArgs);
    
    /// <summary>
    /// Called when app is ready to quit
    /// </summary>
    void OnAPPQuitCB();
    
    /// <summary>
    /// Called when app must quit immediately
    /// </summary>
    void OnAPPQuitNowCB();
    
    /// <summary>
    /// Called when licence serial number is updated
    /// </summary>
    /// <param name="a_serialNumber">New licence serial number</param>
    void OnSerialNumberUpdate(string a_serialNumber);
    
    /// <summary>
    /// Called to allow pending events to be processed
    /// </summary>
    void OnProcessEvents();
    
    /// <summary>
    /// Called when dialog should be displayed or hidden
    /// </summary>
    /// <param name="a_bDisplay">True to show dialog, false to hide</param>
    void OnDialogDisplay([MarshalAs(UnmanagedType.U1)] bool a_bDisplay);
    
    /// <summary>
    /// Called when auth info dialog triggers an action
    /// </summary>
    /// <param name="a_updatedAction">Action code</param>
    void OnAuthInfoDialogUpdate(int a_updatedAction);
    
    /// <summary>
    /// Called when an error occurs
    /// </summary>
    /// <param name="a_errorMessage">Error message</param>
    void OnError(string a_errorMessage);
    
    /// <summary>
    /// Gets the main window handle of the application
    /// </summary>
    /// <returns>Main window HWND or IntPtr.Zero</returns>
    IntPtr GetMainWindow();
    
    /// <summary>
    /// Called when HTML dialog pop-up window should be shown
    /// </summary>
    void OnShowModalHtmlPopupWindow();
}
