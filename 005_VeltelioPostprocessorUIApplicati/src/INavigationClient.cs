namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// The window that guiNavigationManager moves back and forward in: it tells where the user
    /// is and goes to a recorded location (tab, page or document, selection).
    /// </summary>
    public interface INavigationClient
    {
        guiLocation CurrentLocation { get; }

        void Navigate(guiLocation a_location);
    }
}
