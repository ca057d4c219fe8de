/*
 * One language's translation, held as gettext PO text under a culture-normalized language id. The
 * text is parsed lazily into an ordered list of msgid/msgstr pairs, read by position through
 * Count, GetKey and GetValue. Setting new contents resets the parse. Static helpers check culture
 * names and give their native names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domTranslation : domArrayElement<domTranslationList, IOptfileVisitor>, ITranslationRO
    {
        #region Private Members 
        /// <summary>
        /// Normalized culture name, or null when the constructor could not resolve the given id.
        /// </summary>
        private readonly string m_languageId;
        private string m_contents;
        /// <summary>
        /// Parsed pairs, built on first access to Count, GetKey or GetValue.
        /// </summary>
        private Lazy<List<Tuple<string, string>>> m_dictionary;
        #endregion

        #region Constructor
        public domTranslation(string language_id, string contents)
        {
            try
            {
                // Normalizes casing, e.g. "DE-de" becomes "de-DE". An unknown culture throws
                // inside, the exception is swallowed, and the id stays null.
                m_languageId = CultureInfo.GetCultureInfo(language_id).Name;
            }
            catch
            {
            }

            m_contents = contents;
            m_dictionary = new Lazy<List<System.Tuple<string, string>>>(() => ParsePO);
        }
        #endregion

        #region ITranslationRO
        [ComparableTest]
        public virtual string LanguageId
        {
            get
            {
                return m_languageId;
            }
        }

        [ComparableTest]
        public virtual string Contents
        {
            get
            {
                return m_contents;
            }
            set
            {
                m_contents = value;
                // A new Lazy discards the old parse, so the next read reparses the new text.
                m_dictionary = new Lazy<List<Tuple<string, string>>>(() => ParsePO);
            }
        }
        #endregion

        #region System.Object
        /// <summary>
        /// Clones this instance.
        /// </summary>
        public override object Clone()
        {
            return base.Clone<domTranslation>();
        }
        #endregion

        #region domElement

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="a_visitor">The visitor.</param>
        public override void Accept(IOptfileVisitor a_visitor)
        {
            a_visitor.VisitTranslation(this);
        }
        #endregion

        #region domArrayElement
        /// <summary>
        /// Gets the context.
        /// </summary>
        public override eContext Context
        {
            get { return eContext.Translation; }
        }
        #endregion
        /// <summary>
        /// Native culture name, or "" when the name is not a known culture; callers use "" as the
        /// unknown test.
        /// </summary>
        public static string LanguageFullName(string name)
        {
            try
            {
                return CultureInfo.GetCultureInfo(name).NativeName;
            }
            catch
            {
            }

            return "";
        }

        /// <summary>
        /// True exactly when CultureInfo.GetCultureInfo accepts the name; null or unknown names
        /// give false.
        /// </summary>
        public static bool CheckLanguage(string name)
        {
            try
            {
                var ci = CultureInfo.GetCultureInfo(name);
                return true;
            }
            catch
            {
            }

            return false;
        }

        public int Count
        {
            get { return m_dictionary.Value.Count; }
        }

        public string GetKey(int pos)
        {
            // Index into the parsed pairs; out of range throws ArgumentOutOfRangeException.
            return m_dictionary.Value[pos].Item1;
        }

        public string GetValue(int pos)
        {
            return m_dictionary.Value[pos].Item2;
        }

        private List<Tuple<string, string>> ParsePO
        {
            get
            {
                List<Tuple<string, string>> rc = new List<Tuple<string, string>>();
                using (StringReader sr = new StringReader(m_contents))
                {
                    string line;
                    string id = null;
                    while((line = sr.ReadLine()) != null)
                    {
                        // Keeps the text after the first quote, strips trailing quotes and
                        // unescapes "\r\n" and "\\". With no quote, IndexOf gives -1 and the whole
                        // line is kept.
                        var str = line.Substring(line.IndexOf('"') + 1).TrimEnd('"').Replace(@"\r\n", "\r\n").Replace(@"\\", @"\");
                        // A msgid is remembered until a following msgstr; a second msgid before
                        // that replaces it.
                        if (line.Trim().StartsWith("msgid"))
                        {
                            id = str;
                            continue;
                        }
                        // Pairs the pending id with this text, e.g. msgid "Hello" then msgstr
                        // "Hallo" gives ("Hello", "Hallo"). A msgstr with no pending id is
                        // skipped.
                        if (line.StartsWith("msgstr") && id != null)
                        {
                            rc.Add(new Tuple<string, string>(id, str));
                            id = null;
                            continue;
                        }
                    }
                    return rc;
                }
            }
        }
    }
}
