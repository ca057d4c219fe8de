/*
 * Reads options-file content out of a zip archive: XML documents, text entries and .dmt streams,
 * each looked up by entry name under a base path. The abstract base does the lookups and passes
 * every stream through TranslateStreamOut, which subclasses may override; subclasses supply the
 * main, machine and info entry names for two archive layouts. The newer layout walks embedded
 * ".pmoptz/" folders by moving the base path for each one, and its encrypted variant checks a
 * licence and sets the zip password in its constructor. Each provider disposes the ZipFile it was
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using Ionic.Zip;
using Ionic.Zlib;
using System.Drawing;

using Veltelio.Postprocessor.Dom.Kinematics;
using Veltelio.Postprocessor.Utilities;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public abstract class domOptfileDataProviderZipBase : IOptfileDataProvider, IKinematicsDataProvider, IDisposable
    {
        /// <summary>
        /// Prefix put before every entry name; empty for the top-level optfile and set to a
        /// ".pmoptz/" folder name while a satellite is loaded.
        /// </summary>
        protected string m_basePath = string.Empty;

        protected ZipFile m_zip;
        /// <summary>
        /// Path of current optfile (for embedded optiles)
        /// </summary>
        public string OptfileSatelliteFileName
        {
            // Example: base path "a.pmoptz/" gives "a.pmoptz"; with no base path the zip's own
            // name is returned.
            get
            {
                // remove ending '/' from file path
                if (!string.IsNullOrEmpty(m_basePath))
                    return m_basePath.TrimEnd('/');
                else
                    return this.FileName;
            }
        }

        public domOptfileDataProviderZipBase(ZipFile a_zip)
        {
            m_zip = a_zip;
        }

        /// <summary>
        /// Identity by default; overrides may wrap the raw entry stream before it is parsed or
        /// returned.
        /// </summary>
        protected virtual Stream TranslateStreamOut(Stream a_stream) { return a_stream; }

        #region IOptfileDataProvider member functions

        public abstract string MainName { get; }

        public abstract string MtdName { get; }

        public abstract string InfoName { get; }

        /// <summary>
        /// Returns null when no entry has that name under the base path; XmlDocument.Load throws on
        /// malformed XML, and both the wrapped and the raw stream are disposed once loading ends.
        /// </summary>
        private XmlDocument EntryToXml(string a_entryName)
        {
            ZipEntry entry = m_zip[m_basePath + a_entryName];
            if (entry != null)
            {
                using (Stream streamIn = entry.OpenReader())
                {
                    XmlDocument doc = new XmlDocument();
                    using (Stream streamXml = TranslateStreamOut(streamIn))
                    {
                        doc.Load(streamXml);
                    }
                    return doc;
                }
            }
            else return null;
        }

        /// <summary>
        /// The base layouts have no satellites, so the enumeration is empty.
        /// </summary>
        public virtual IEnumerable<domOptfileSatellite> GetOptfileSatelliteList()
        {
            yield break;
        }

        public virtual XmlDocument GetData()
        {
            return EntryToXml(MainName);
        }

        public virtual XmlDocument GetInfo()
        {
            return EntryToXml(InfoName);
        }

        public virtual XmlDocument GetMtd()
        {
            return EntryToXml(MtdName);
        }


        public virtual string GetText(string a_sId)
        {
            // Example: id "7" with an empty base path reads "entries/text_7.txt" as UTF-8; a
            // missing entry yields an empty string, not null.
            ZipEntry entry = m_zip[m_basePath + "entries/text_" + a_sId + ".txt"];
            if (entry != null)
            {
                using (Stream streamIn = entry.OpenReader())
                {
                    using (var streamXml = TranslateStreamOut(streamIn))
                    {
                        using (StreamReader sr = new StreamReader(streamXml, UTF8Encoding.UTF8))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
            return string.Empty;
        }

        public abstract string GetFullDmtName(string a_sId);

        public virtual Stream GetDmt(string a_sId)
        {
            // Returns null for a missing entry and otherwise a stream the caller must dispose; in
            // the old layout GetFullDmtName throws before this check when nothing matches.
            ZipEntry entry = m_zip[m_basePath + GetFullDmtName(a_sId)];
            if (entry != null)
            {
                return TranslateStreamOut(entry.OpenReader());
            }
            return null;
        }



        public string FileName
        {
            get { return m_zip.Name; }
        }

        public string BasePath
        {
            get { return m_basePath; }
        }

        /// <summary>
        /// Texts of the "entries/text_&lt;id&gt;.txt" entries under the base path, keyed by id.
        /// </summary>
        public Dictionary<string, uLazyWrapper<string>> TextEntries
        {
            get
            {
                // Example: "entries/text_42.txt" gives id "42" by cutting the prefix and the four
                // characters of ".txt"; each value calls GetText only when read, using m_basePath
                // as it is at that moment.
                string prefix = m_basePath + "entries/text_";
                return m_zip.EntryFileNames
                    .Where(name => name.StartsWith(prefix) && name.EndsWith(".txt"))
                    .Select(name => name.Substring(prefix.Length, name.Length - prefix.Length - ".txt".Length))
                    .ToDictionary(id => id, id => new uLazyWrapper<string>(() => GetText(id)));
            }
        }

        /// <summary>
        /// The zip layouts hold no help documents, help images, translations or satellites.
        /// </summary>
        public Dictionary<string, uLazyWrapper<string>> HelpDocumentEntries
        {
            // A new empty dictionary on every call.
            get { return new Dictionary<string, uLazyWrapper<string>>(); }
        }

        public Dictionary<string, uLazyWrapper<Image>> HelpImageEntries
        {
            get { return new Dictionary<string, uLazyWrapper<Image>>(); }
        }

        public Dictionary<string, uLazyWrapper<string>> Translations
        {
            get { return new Dictionary<string, uLazyWrapper<string>>(); }
        }

        public Dictionary<string, IOptfileDataProvider> SatelliteProviders
        {
            get { return new Dictionary<string, IOptfileDataProvider>(); }
        }

        /// <summary>
        /// The ".dmt" entries under the base path, keyed by entry name.
        /// </summary>
        public Dictionary<string, uLazyWrapper<Stream>> DmtEntries
        {
            get
            {
                // Keys are full entry names with the base path included; with an empty base path
                // every .dmt entry in the archive matches, satellite folders too, and each stream
                // opens only when its value is read.
                return m_zip.Entries
                    .Where(e => e.FileName.StartsWith(m_basePath) && e.FileName.EndsWith(".dmt"))
                    .ToDictionary(e => e.FileName, e => new uLazyWrapper<Stream>(() => TranslateStreamOut(e.OpenReader())));
            }
        }

        /// <summary>
        /// Null here; only the encrypted provider supplies salt and licence.
        /// </summary>
        public virtual string Salt
        {
            get { return null; }
        }

        public virtual string Licence
        {
            get { return null; }
        }

        public void Dispose()
        {
            // Disposes the ZipFile passed to the constructor, so the provider owns that archive.
            m_zip.Dispose();
        }

        #endregion
    }












    public class domOptfileDataProviderZipNew : domOptfileDataProviderZipBase
    {
        public domOptfileDataProviderZipNew(ZipFile a_zip) : base (a_zip)
        {
        }

        /// <summary>
        /// Fixed entry names of the newer layout, looked up under m_basePath.
        /// </summary>
        public override string MainName
        {
            get { return "main.xml"; }
        }

        public override string MtdName
        {
            get { return "machine.mtd"; }
        }

        public override string InfoName
        {
            get { return "info.xml"; }
        }

        /// <summary>
        /// Each embedded ".pmoptz/" folder is loaded by pointing m_basePath at it; m_basePath is
        /// reset to the top level when the enumeration ends or is disposed.
        /// </summary>
        public override IEnumerable<domOptfileSatellite> GetOptfileSatelliteList()
        {
            // Runs lazily, only as the caller enumerates; between items m_basePath stays on the
            // current satellite folder, so other lookups on this provider made mid-enumeration
            // resolve there too.
            try
            {
                foreach (ZipEntry entry in from o in m_zip.Entries
                                           where o.FileName.EndsWith(".pmoptz/")
                                           select o)
                {
                    m_basePath = entry.FileName;
                    // LoadSatellite gets this provider while its base path points at the
                    // satellite's folder.
                    yield return ((domOptfileReaderBase)(new domOptfileReaderUniversal(null))).LoadSatellite(this);
                }
            }
            finally
            {
                // Runs when enumeration ends or the enumerator is disposed early, restoring
                // top-level lookups.
                m_basePath = string.Empty;
            }
        }

        public override string GetFullDmtName(string a_sId)
        {
            return a_sId;
        }
    }

    #region zipped encrypted optfile data provider

    public class domOptfileDataProviderZipEncrypted : domOptfileDataProviderZipNew
    {
        string m_sLicence;
        string m_sSalt = "";

        /// <summary>
        /// The "security" entry is read before any password is set; its first line becomes the salt
        /// and its second the licence, and text with fewer than two lines throws
        /// IndexOutOfRangeException.
        /// </summary>
        public domOptfileDataProviderZipEncrypted(ZipFile a_zip, Converter<string, string> a_keyConverter, Predicate<string> a_licenceChecker)
            : base(a_zip)
        {
            string sSecurity;
            using (StreamReader sr = new StreamReader(a_zip["security"].OpenReader()))
            {
                sSecurity = sr.ReadToEnd();
            }
            var lines = sSecurity.Split('\n');
            m_sSalt = lines[0];
            m_sLicence = lines[1];
            // A rejected licence aborts construction with an ApplicationException naming it.
            if (!a_licenceChecker(m_sLicence))
            {
                throw new ApplicationException(string.Format("No licence ({0}) for this option file", m_sLicence));
            }
            // The key converter receives the whole security text, not just the salt, and its
            // result becomes the password for later entry reads.
            a_zip.Password = a_keyConverter(sSecurity);
        }

        public override string Salt
        {
            get { return m_sSalt; }
        }

        public override string Licence
        {
            get { return m_sLicence; }
        }
    }

    #endregion

    public class domOptfileDataProviderZipOld : domOptfileDataProviderZipBase
    {
        public domOptfileDataProviderZipOld(ZipFile a_zip)
            : base(a_zip)
        {
        }

        public override string MainName
        {
            // Found by extension: the first entry ending in ".pmopt" in any letter case is the
            // main document, and the first ".mtd" entry is the machine file.
            get { return FindEntry(new Predicate<string>(CriterionForMain)); }
        }

        public override string MtdName
        {
            get { return FindEntry(new Predicate<string>(CriterionForMtd)); }
        }

        public override string InfoName
        {
            get { return "info.xml"; }
        }

        public override string GetFullDmtName(string a_sId)
        {
            // Example: "dmt\a.dmt" becomes "dmt/a.dmt", which must equal an entry name exactly.
            string sId = a_sId.Replace(@"\", "/");
            return FindEntry(s => s == sId);
        }

        bool CriterionForMain(string a_sName)
        {
            return Path.GetExtension(a_sName).ToLower() == ".pmopt";
        }

        bool CriterionForMtd(string a_sName)
        {
            return Path.GetExtension(a_sName).ToLower() == ".mtd";
        }

        /// <summary>
        /// Scans entries in archive order and returns the first match; no match throws, so this
        /// layout reports a missing entry with an exception where the base class lookups return
        /// null.
        /// </summary>
        private string FindEntry(Predicate<string> a_criterion)
        {
            foreach (string s in m_zip.EntryFileNames)
            {
                if (a_criterion(s)) 
                    return s;
            }
            throw new Exception("Entry not found");
        }
    }
}
