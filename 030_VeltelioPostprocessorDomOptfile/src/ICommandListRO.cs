namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Keyed lookup of commands by string: a count, an existence check, and Get, which returns an
    /// ICommandRO.
    /// </summary>
    [ComVisible(true), Guid("E71502D7-15E8-47F6-9675-B44B3555B137")]
    public interface ICommandListRO
    {
        int Count { get; }

        bool ContainsKey(string key);

        ICommandRO Get(string key);
    }
}
