namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Makes the document window that shows an element.
    /// </summary>
    public delegate guiDocumentWindow DocumentWindowCreator<E>(E a_element);
}
