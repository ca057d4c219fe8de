namespace Veltelio.Postprocessor.Dom.Application
{
    using Veltelio.Postprocessor.Dom.Fundamental;
    using Veltelio.Postprocessor.Dom.Optfile;
    using Veltelio.Postprocessor.Dom.Session;
    using System.Collections.Generic;

    /// <summary>
    /// Represents application.
    /// </summary>
    public interface IApplication
    {
        #region accessors

        /// <summary>
        /// Gets modification manager object.
        /// </summary>
        IModificationManager ModificationManager { get; }

        /// <summary>
        /// Gets notification manager.
        /// </summary>
        INotificationManager NotificationManager { get; }

        /// <summary>
        /// Gets or sets optfile object.
        /// </summary>
        domOptfile Optfile { get; set; }

        /// <summary>
        /// Gets or sets session object.
        /// </summary>
        domSession Session { get; set; }

        /// <summary>
        /// Gets files.
        /// </summary>
        IEnumerable<IFileInfo> Files { get; }

        #endregion
    }
}
