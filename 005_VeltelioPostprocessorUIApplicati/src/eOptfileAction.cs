namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Option file actions the status bar listens for (cast to eAction). The values lie above
    /// those of eAction and eDialog.
    /// </summary>
    public enum eOptfileAction
    {
        actBlockRemoved = 10100
    }
}
