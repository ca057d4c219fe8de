/*
 * Packs documentation, help images, translations and satellite subtrees into a zip, building on
 * the Pmoptz2 composer. Each Set method turns its input into a stream and hands it to AddEntry
 * under a path prefixed with m_basePath. A satellite composer is a clone with its own base path.
 * Save copies m_entries into the zip with a fixed timestamp before writing the file.
 */
using System.Text;
using System.IO;
using System.Drawing;

using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileDataComposerPmoptz3 : domOptfileDataComposerPmoptz2
    {
        #region Constructors

        public domOptfileDataComposerPmoptz3()
        {
            AddDirectory("documentation");
            AddDirectory(@"documentation/images");
        }
        #endregion Constructors

        #region Operations

        public override void SetHelpDocument(string a_sName, string a_value)
        {
            // The text is stored as UTF-8 bytes, and the stream is disposed as soon as AddEntry
            // returns.
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(a_value)))
                AddEntry(m_basePath + "documentation/" + a_sName, true, ms);
        }

        public override void SetHelpImage(string a_sName, Image a_helpImage)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                a_helpImage.Save(ms, a_helpImage.RawFormat);
                AddEntry(m_basePath + "documentation/images/" + a_sName, true, ms);
            }
        }

        public override IOptfileDataComposer GetSatelliteComposer(string a_sName)
        {
            // MemberwiseClone copies fields shallowly, so the satellite's reference fields point
            // to the same objects as this composer's; only m_basePath is replaced. Example: name
            // Left gives base path satellites/Left/.
            domOptfileDataComposerPmoptz3 composer = MemberwiseClone() as domOptfileDataComposerPmoptz3;

            string sother = "satellites/" + a_sName;
            AddDirectory(sother);
            sother += '/';
            composer.m_basePath = sother;

            composer.AddDirectory("geometry");
            composer.AddDirectory("entries");
            composer.AddDirectory("documentation");
            composer.AddDirectory(@"documentation/images");

            return composer;
        }

        public override void SetTranslation(string translation_name, string translation_data)
        {
            using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(translation_data)))
                AddEntry(m_basePath + "translations/" + translation_name + ".po", true, ms);
        }

        public override void Save(string a_sFile)
        {
            foreach (var fileEntity in m_entries)
                m_zip.AddEntry(fileEntity.Item1, fileEntity.Item3).LastModified = domOptfileDataComposerPmoptz2.FixedDate;

            using (uStreamScrambler file = new uStreamScrambler(File.Create(a_sFile), 77))
                m_zip.Save(file);
        }

        #endregion Operations
    }
}
