/*
 * Describes one optfile format revision: the reader type that loads it, its revision number, an
 * optional change description and optional XML schema text. The description becomes an update log
 * entry. The schema text is parsed into an XmlSchema on demand, and any schema error is raised as
 * an exception.
 */
namespace Veltelio.Postprocessor.Dom.Optfile
{
    using System;
    using System.IO;
    using System.Xml.Schema;

    public class domVersionDescriptor
    {
        private int m_iRevision;
        private System.Type m_readerClass;
        protected string m_sScheme;
        private string m_sDescription;
        private XmlSchema m_schema;

        /// <summary>
        /// The scheme starts empty, so Schema returns null unless scheme text is supplied. The
        /// description stays null here.
        /// </summary>
        public domVersionDescriptor(System.Type a_reader, int a_iRevision)
        {
            this.m_sScheme = string.Empty;
            this.m_readerClass = a_reader;
            this.m_iRevision = a_iRevision;
        }

        public domVersionDescriptor(System.Type a_reader, int a_iRevision, string a_sDescription) : this(a_reader, a_iRevision)
        {
            this.m_sDescription = a_sDescription;
        }

        public domVersionDescriptor(System.Type a_reader, int a_iRevision, string a_sDescription, string a_sScheme) : this(a_reader, a_iRevision, a_sDescription)
        {
            this.m_sScheme = a_sScheme;
        }

        /// <summary>
        /// Gives null when there is no description. The revision is padded to four digits: revision
        /// 46 with description "x" gives "CODEBASE 0046", a CRLF, then "x". Revisions above 9999
        /// print all their digits.
        /// </summary>
        public string CreateUpdateEntry()
        {
            if (string.IsNullOrEmpty(this.m_sDescription))
            {
                return null;
            }
            return string.Format("CODEBASE {0:D4}\r\n{1}", this.m_iRevision, this.m_sDescription);
        }

        /// <summary>
        /// Serves as the XmlSchema.Read callback, so a schema error stops reading by throwing with
        /// the error's message.
        /// </summary>
        public static void OnValidationError(object a_sender, ValidationEventArgs e)
        {
            throw new Exception(e.Message);
        }

        public string Description
        {
            get
            {
                return this.m_sDescription;
            }
        }

        public System.Type ReaderClass
        {
            get
            {
                return this.m_readerClass;
            }
        }

        public int Revision
        {
            get
            {
                return this.m_iRevision;
            }
        }

        public XmlSchema Schema
        {
            get
            {
                // The text is parsed again on every access, and each parse replaces the stored
                // schema.
                if (!string.IsNullOrEmpty(this.m_sScheme))
                {
                    this.m_schema = XmlSchema.Read(new StringReader(this.m_sScheme), new ValidationEventHandler(domVersionDescriptor.OnValidationError));
                }
                return this.m_schema;
            }
        }
    }
}
