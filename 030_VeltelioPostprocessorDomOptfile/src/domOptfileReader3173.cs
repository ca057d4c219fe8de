/*
 * Adds the feed-mode flag to general configuration, after the inherited settings are read.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3173 : domOptfileReader3169
    {
        #region Constructors/Destructor

        public domOptfileReader3173(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            var v_keepNode = SelectNode(a_root, "pmp:configuration/pmp:config-feedrates");
            // The flag comes from config-feedrates and is turned into a bool by the inherited
            // ParseBool helper.
            m_optfile.General.UseFeedModeFromCLDATA = ParseBool(v_keepNode.GetAttribute("useFeedModeFromCLDATA"));
        }

        #endregion
    }
}
