namespace Veltelio.Postprocessor.UI.ApplicationGui
{
    /// <summary>
    /// Reads a value each time it is called (e.g. the current modification command).
    /// </summary>
    public delegate T PropertyGetter<T>();
}
