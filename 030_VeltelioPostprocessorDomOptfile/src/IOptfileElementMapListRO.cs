namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A string-keyed COM lookup that returns untyped objects, with Count and a ContainsKey test.
    /// </summary>
    [ComVisible(true), Guid("F288FB5A-C6B7-4A94-B72D-D332239B9FB1")]
    public interface IOptfileElementMapListRO
    {
        int Count { get; }

        object this[string key] { get; }

        // Methods
        bool ContainsKey(string key);
    }
}
