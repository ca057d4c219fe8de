namespace Interop.vellaTo
{
    /// <summary>
    /// Builds preview mockups for the parameters page of the editor.
    /// </summary>
    public interface INCBPreviewBuilder
    {
        INCBPreviewMockup CreatePreviewMockup(object a_optfile);
    }
}
