/*
 * Adjusts loading of split settings, duration formats and the script. For some split criteria the
 * part postfix gains a part placeholder, and the script chain renames an old initial part number
 * identifier.
 */
using System;
using System.Xml;

using Veltelio.Postprocessor.CommonResources.Properties;
using Veltelio.Postprocessor.Dom.Fundamental;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    /// <summary>
    /// Чтение опт-файла начиная с версии 3.1.0.22
    /// </summary>
    public class domOptfileReader3122 : domOptfileReader3121
    {
        #region Construction

        public domOptfileReader3122(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
            // nothing.
        }

        #endregion

        #region Загрузка данных

        /// <summary>
        /// Overridden as a no-op, so the two default event levels set by the previous reader no
        /// longer apply before the file is read.
        /// </summary>
        public override void PreLoadRuntimeEvents()
        {
            // Nothing to do.
        }

        protected override string ConvertDurationFormat(string a_value)
        {
            // This exact format is kept as is; any other value goes through the base conversion.
            if (a_value == "h 'hours' m 'min' s 'sec'")
            {
                return a_value;
            }

            return base.ConvertDurationFormat(a_value);
        }

        protected override void LoadConfigGeneralSpliting(XmlNode a_root)
        {
            base.LoadConfigGeneralSpliting(a_root);
            XmlElement splitNode = SelectNode(a_root, "pmp:configuration/pmp:config-splitting");
            m_optfile.General.SplitPartPostfix = splitNode.GetAttribute("splitPartPostfix");
  
            // For these three criteria the postfix must contain %part, and _%part is appended if
            // it does not, so _p becomes _p_%part. Other criteria keep the postfix as read.
            if (m_optfile.General.SplitCriterion == eSplitCriterion.BlockNumberValue ||
                m_optfile.General.SplitCriterion == eSplitCriterion.NCFileLength ||
                m_optfile.General.SplitCriterion == eSplitCriterion.ToolLifeDuration)
            {
                if (m_optfile.General.SplitPartPostfix.IndexOf("%part") < 0)
                {
                    m_optfile.General.SplitPartPostfix = m_optfile.General.SplitPartPostfix + "_%part";
                }
            }

            m_optfile.General.UseSplitPostfixForFirstFile = ParseBool(splitNode.GetAttribute("useSplitPostfixForFirstFile"));
        }

        /// <summary>
        /// Загрузка скрипта.
        /// </summary>
        public override void PostLoadScript()
        {
            // This script chain omits the axis mode and feed rate fixes and adds
            // FixScriptInitialPartNumber after the XML fix.
            FixScriptXml();

            FixScriptInitialPartNumber();

            FixScriptLicenceInfo();

            FixScriptMoveType();
        }

        protected void FixScriptInitialPartNumber()
        {
            // Script text loaded from the clipboard is left untouched.
            if (m_isLoadingClipboard)
            {
                return;
            }

            if (m_optfile.Script.Text.IndexOf("InitialSplittingPartNumber") > 0)
            {
                // Every occurrence is replaced. The new name does not contain the old one, so
                // running this again changes nothing.
                m_optfile.Script.Text = m_optfile.Script.Text.Replace("InitialSplittingPartNumber", "InitialSplitPartNumber");
            }
        }

        #endregion
    }
}
