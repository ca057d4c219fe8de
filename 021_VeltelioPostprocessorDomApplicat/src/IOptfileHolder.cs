namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.Dom.Optfile;

    /// <summary>
    /// Represents optfile holder.
    /// </summary>
    public interface IOptfileHolder
    {
        #region accessors

        /// <summary>
        /// Gets optfile.
        /// </summary>
        domOptfile Optfile { get; }

        #endregion
    }
}
