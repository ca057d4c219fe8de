/*
 * Declares the contract for objects that expose an options file, and an extension of it that also
 * exposes an application.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    #region IOptfileHolder interface

    /// <summary>
    /// Object which holds options file
    /// </summary>
    public interface IOptfileHolder
    {
        domOptfile Optfile { get; }
    }

    #endregion

    #region  IOptfileContainer interface

    public interface IOptfileContainer : IOptfileHolder
    {
        Fundamental.IApplication Application { get; }
    }
    #endregion
}
