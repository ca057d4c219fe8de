namespace Veltelio.Postprocessor.Dom.Application
{
    /// <summary>
    /// Represents optfile container.
    /// </summary>
    public interface IOptfileContainer : IOptfileHolder
    {
        #region accessors

        /// <summary>
        /// Gets application.
        /// </summary>
        IApplication Application { get; }

        #endregion
    }
}
