// Stand-in for Microsoft.Deployment.WindowsInstaller (WiX DTF), the wrapper over Windows Installer (msi.dll),
// a host these machines lack: the result a custom action hands back to the installer.

namespace Microsoft.Deployment.WindowsInstaller
{
    /// <summary>
    /// Result of a custom action, as the installer reads it.
    /// </summary>
    public enum ActionResult
    {
        Success = 0,
        SkipRemainingActions = 259,
        UserExit = 1602,
        Failure = 1603,
        NotExecuted = 1626
    }
}
