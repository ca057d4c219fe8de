/*
 * Reads the info section and revision history of an optfile into m_optfile, building on the
 * inherited reader. LoadInfo copies version, customer, controller, machine and notes attributes
 * into the shared info object and sets m_optfileVersion. It then turns each revision element into
 * a domRevision through LoadRevision and takes the creation and last-modification fields from the
 * first and last entries.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3165 : domOptfileReader3164
    {
        #region Constructors/Destructor

        public domOptfileReader3165(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Only the pmpost attribute of the header's version element is kept, as the file creator
        /// version.
        /// </summary>
        public override void LoadVersionInfo(XmlNode a_node)
        {
            var v_header = SelectNode(a_node, "pmp:header/pmp:version");
            m_optfile.FileCreatorVersion = v_header.GetAttribute("pmpost");
        }

        public override void LoadInfo(IOptfileDataProvider a_dataProvider)
        {
            domInfo v_info = m_optfile.Info;
            var v_document = a_dataProvider.GetInfo();

            var v_header = SelectNode(v_document, @"./pmp:info/pmp:version");
            // Commas become dots so either separator gives one stored form; m_optfileVersion then
            // drops the dots, e.g. "1,2" becomes "1.2" and then the integer 12.
            v_info.FormatVersion = v_header.GetAttribute("file").Replace(",", ".");
            m_optfileVersion = Convert.ToInt32(v_info.FormatVersion.Replace(".", string.Empty));

            v_header = SelectNode(v_document, @"./pmp:info/pmp:customer");
            v_info.CustomerName = v_header.GetAttribute("name");

            v_header = SelectNode(v_document, @"./pmp:info/pmp:controller");
            v_info.ControllerManufacturer = v_header.GetAttribute("manufacturer");
            v_info.ControllerSeries = v_header.GetAttribute("series");

            v_header = SelectNode(v_document, @"./pmp:info/pmp:machine");
            v_info.MachineToolManufacturer = v_header.GetAttribute("manufacturer");
            v_info.MachineToolModel = v_header.GetAttribute("model");

            v_header = SelectNode(v_document, @"./pmp:info/pmp:notes");
            v_info.SpecialNotes = v_header.GetAttribute("special");
            v_info.CommonNotes = v_header.GetAttribute("text");

            // The leading // matches revision elements anywhere in the document, in document
            // order, and each match also raises PermanentRevisionCount.
            var v_revisions = SelectNodes(v_document, @"//pmp:revision");
            if (v_revisions != null)
            {
                foreach (XmlElement v_revision in v_revisions)
                {
                    v_info.RevisionList.Add(LoadRevision(v_revision));
                    v_info.RevisionList.PermanentRevisionCount++;
                }

                // Creation data comes from the first revision and last-modified data from the
                // last, so with a single revision both describe the same entry; with none, these
                // fields are not touched here.
                if (v_info.RevisionList.Any())
                {
                    v_info.CreatedDate = v_info.RevisionList.First().Date;
                    v_info.CreatedBy = v_info.RevisionList.First().Author;
                    v_info.LastModifiedDate = v_info.RevisionList.Last().Date;
                    v_info.LastModifiedBy = v_info.RevisionList.Last().Author;
                    v_info.LastModifiedIn = v_info.RevisionList.Last().Application;
                    v_info.LastModifiedInVersion = v_info.RevisionList.Last().Version;
                }
            }
        }

        public override domRevision LoadRevision(XmlElement a_node)
        {
            var v_type = a_node.GetAttribute("action");

            // Title-casing lets a lower-case action match a member whose name starts with a
            // capital; any value Enum.Parse rejects, such as an empty or unknown one, becomes
            // Unknown.
            var v_textInfo = new CultureInfo("en-US", false).TextInfo;
            eRevisionAction v_typeValue;
            try
            {
                v_typeValue = (eRevisionAction)Enum.Parse(typeof(eRevisionAction), v_textInfo.ToTitleCase(v_type));
            }
            catch (ArgumentException)
            {
                v_typeValue = eRevisionAction.Unknown;
            }

            // The comment text is the element's first child value with HTML entities decoded, e.g.
            // "a &amp; b" becomes "a & b", or empty when the element has no children.
            return domFactory<domOptfileFactory>.Instance.CreateRevision(
                v_typeValue,
                domValueConverter.StringToDateTime(a_node.GetAttribute("date")),
                a_node.GetAttribute("author"),
                a_node.GetAttribute("application"),
                a_node.GetAttribute("version"),
                a_node.GetAttribute("filename"),
                WebUtility.HtmlDecode(a_node.FirstChild != null ? a_node.FirstChild.Value : string.Empty),
                false);
        }

        /// <summary>
        /// Overriding with an empty body means the inherited behaviour does not run for this
        /// format.
        /// </summary>
        public override void AddObsoleteInfoAttributesToRevisionList()
        {
        }

        #endregion
    }
}
