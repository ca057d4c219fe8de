namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Marks the views that show plain text.
    /// </summary>
    public interface ITextView
    {
    }
}
