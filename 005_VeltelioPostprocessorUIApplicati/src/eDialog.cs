namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Dialogs whose start is announced as a notification action (cast to eAction), so lists that
    /// show their results can be emptied first. The values lie above those of eAction.
    /// </summary>
    public enum eDialog
    {
        dlgModelCheckIntegrity = 10000,
        dlgScriptCheckSyntax
    }
}
