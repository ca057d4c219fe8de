namespace Veltelio.Postprocessor.Dom.Optfile
{
    using Veltelio.Postprocessor.Dom.Kinematics;
    using System;
    using System.Drawing;
    using System.Xml;

    /// <summary>
    /// The writing side of postprocessor data. It sets the main and info XML, texts, help documents
    /// and images, and translations, gives satellite composers by name, and saves to a file path.
    /// It extends the kinematics composer and is disposable.
    /// </summary>
    public interface IOptfileDataComposer : IKinematicsDataComposer, IDisposable
    {
        void SetData(XmlDocument a_value);
        void SetText(string a_sId, string a_value);
        void SetHelpDocument(string a_sName, string a_value);
        void SetHelpImage(string a_sName, Image a_value);
        void SetTranslation(string translation_name, string translation_data);
        void SetInfo(XmlDocument a_value);
        IOptfileDataComposer GetSatelliteComposer(string a_sName);
        void Save(string a_sFile);
    }
}
