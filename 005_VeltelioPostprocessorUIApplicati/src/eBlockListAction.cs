namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Block list actions the status bar listens for (cast to eAction). The values lie above
    /// those of eAction and eDialog.
    /// </summary>
    public enum eBlockListAction
    {
        actBlockExpressionChanged = 10200
    }
}
