namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// What an explorer drags to a block view: the element itself.
    /// </summary>
    public interface IDragDataSimple
    {
        object DataObject { get; }
    }
}
