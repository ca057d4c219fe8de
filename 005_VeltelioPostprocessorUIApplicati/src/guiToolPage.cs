namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Page of a tool window: closing it hides it, so the window can be shown again.
    /// </summary>
    public class guiToolPage : guiControlPageBase
    {
        public guiToolPage()
        {
            HideOnClose = true;
        }
    }
}
