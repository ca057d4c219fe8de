/*
 * Adds the comment-translation switch to general configuration.
 */
using Veltelio.Postprocessor.Dom.Fundamental;
using System.Xml;

namespace Veltelio.Postprocessor.Dom.Optfile
{
    public class domOptfileReader3182 : domOptfileReader3181
    {
        #region Constructors/Destructor

        public domOptfileReader3182(INotifierInteractive a_notifier)
            : base(a_notifier)
        {
        }

        #endregion

        #region Public methods

        public override void LoadConfigGeneral(XmlNode a_root)
        {
            base.LoadConfigGeneral(a_root);

            var v_node = SelectNode(a_root, "pmp:configuration/pmp:config-comments");
            // The comparison is exact and case-sensitive: only "true" enables translation, while
            // "True", "1" or a missing attribute all leave it disabled.
            m_optfile.General.CommentsEnableTranslation = v_node.GetAttribute("enableTranslation") == "true";
        }

        #endregion
    }
}
