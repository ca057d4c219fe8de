namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Kinematics;
    using Veltelio.Postprocessor.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Xml;

    /// <summary>
    /// Supplies postprocessor data: the main and info XML documents, base path and file name. It
    /// also holds name-keyed dictionaries of texts, help documents, images and translations wrapped
    /// in uLazyWrapper, and satellite providers keyed by name. It extends the kinematics provider
    /// and is disposable.
    /// </summary>
    public interface IOptfileDataProvider : IKinematicsDataProvider, IDisposable
    {
        XmlDocument GetData();
        string BasePath { get; }
        string FileName { get; }
        XmlDocument GetInfo();
        Dictionary<string, uLazyWrapper<string>> TextEntries { get; }
        Dictionary<string, uLazyWrapper<string>> HelpDocumentEntries { get; }
        Dictionary<string, uLazyWrapper<Image>> HelpImageEntries { get; }
        Dictionary<string, uLazyWrapper<string>> Translations { get; }
        Dictionary<string, IOptfileDataProvider> SatelliteProviders { get; }
    }
}
