/*
 * Opens an option-file archive through a uStreamScrambler wrapper over the raw file, then builds
 * three lookup tables from the archive's entry list once the base lists exist. The tables hold
 * help documents keyed by their path below the top folder, help images keyed by bare file name,
 * and translations keyed by a language id taken from the entry path. Each table stores a wrapper
 * around a deferred reader, so an entry's content is read only when that Func is invoked.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Veltelio.Postprocessor.Utilities;
using Ionic.Zip;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileDataProviderPmoptz3 : domOptfileDataProviderPmoptz2
    {
        public domOptfileDataProviderPmoptz3(string a_sFile) : base(ReadStream(a_sFile), a_sFile) {}

        private static Stream ReadStream(string a_sFile)
        {
            // The wrapped stream is what the base constructor receives together with the file
            // path.
            return new uStreamScrambler(File.OpenRead(a_sFile), 77);
        }

        #region base
        protected override void InitializeLists()
        {
            // Runs first because the filters below read m_entryList and m_basePath.
            base.InitializeLists();

            var sHelpDocumentBase = m_basePath + "documentation/";
            // Key drops everything up to the first '/', e.g. "root/documentation/a.html" becomes
            // "documentation/a.html". Paths containing "/images/" go to the image table instead.
            // ToDictionary throws on two entries with the same key.
            m_helpDocumentEntries = 
                m_entryList
                .Where(e => !e.IsDirectory && e.FileName.StartsWith(sHelpDocumentBase) && -1 == e.FileName.IndexOf(@"/images/" ))
                .ToDictionary(e => e.FileName.Substring(e.FileName.IndexOf('/') + 1), new Func<ZipEntry, uLazyWrapper<string>>(e => new uLazyWrapper<string>(new Func<string>(() => ReadString(e)))));

            var sHelpImageBase = m_basePath + "documentation/images/";
            // Keyed by bare file name only, so two images with one name in different subfolders
            // make ToDictionary throw an ArgumentException.
            m_helpImageEntries = 
                m_entryList
                .Where(e => !e.IsDirectory && e.FileName.StartsWith(sHelpImageBase))
                .ToDictionary(e => e.FileName.Substring(e.FileName.LastIndexOf('/') + 1), new Func<ZipEntry, uLazyWrapper<Image>>( e => new uLazyWrapper<Image>(new Func<Image>(() => Image.FromStream(e.OpenReader(), true, true)))));

            var sTranslations = m_basePath + "translations/";
            // Entries whose name fails the pattern or the culture check are dropped. Two files
            // yielding the same language id throw on ToDictionary.
            m_Translations = 
                m_entryList
                .Where(e => !e.IsDirectory && e.FileName.StartsWith(sTranslations) && !string.IsNullOrEmpty(ExtractLanguageId(e)))
                .ToDictionary(e => ExtractLanguageId(e), new Func<ZipEntry, uLazyWrapper<string>>(e => new uLazyWrapper<string>(new Func<string>(() => ReadString(e)))));
        }
        #endregion

        /// <summary>
        /// Returns null unless the entry path matches the pattern and the captured name is accepted
        /// by domTranslation.CheckLanguage, e.g. "base/translations/de.po" gives "de".
        /// </summary>
        protected string ExtractLanguageId(ZipEntry a_entry)
        {
            string rc = null;
            var name = a_entry.FileName;
            var match = s_pattern_extract_language_name.Match(name);
            if (match.Success)
            {
                name = match.Groups["name"].Value;
                if (domTranslation.CheckLanguage(name))
                {
                    rc = name;
                }
            }

            return rc;
        }

        /// <summary>
        /// Optional prefix ending in ':', '/' or '\', then "translations", one separator and a name
        /// of a letter followed by letters or hyphens ending ".po", case-insensitive.
        /// "translations/sub/de.po" does not match.
        /// </summary>
        private static Regex s_pattern_extract_language_name = new Regex(@"^(.*[:/\\])?translations[/\\](?<name>[a-z][-a-z]*)[.]po$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    }
}
